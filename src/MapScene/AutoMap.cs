/*
 * Draws the rooms of one dungeon floor as cells and places a cursor on the current room. Each
 * redraw destroys the previous cells. Cells and cursor both take their positions from the same
 * id-to-grid mapping, so they line up.
 */
using System.Collections.Generic;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.UI;
using DataSet;

namespace MapScene
{
	/// <summary>
	/// ダンジョンマップのオートマップ (今いる階の部屋と現在地)。
	/// 部屋の絵は構造 (structure) ごとに AutoMapPrefabObject.datas、色は colors[0] = 部屋、colors[1] = 敵のいる部屋。
	/// </summary>
	public class AutoMap : MonoBehaviour
	{
		[SerializeField] private AutoMapPrefabObject	_prefabObject;
		[SerializeField] private GameObject				_cellPrefab;
		[SerializeField] private RectTransform			_cellParent;
		[SerializeField] private RectTransform			_cursor;
		[SerializeField] private float					_cellSize = 16f;

		private List<GameObject> _cells = new List<GameObject>();

		/// 階の部屋を描く (enemy = 敵のいる部屋の id、いなければ -1)
		public void SetMapBaseDraw(List<MapData> maps, int floor, int enemy)
		{
			// Old cells are destroyed first, so a redraw never stacks on top of the last floor.
			foreach (GameObject c in _cells)
			{
				Destroy(c);
			}
			_cells.Clear();

			foreach (MapData m in maps)
			{
				// Rooms on other floors are skipped.
				if (m.idfloor != floor)
				{
					continue;
				}
				GameObject cell = Instantiate(_cellPrefab, _cellParent);
				cell.name = "cell" + m.id;
				cell.SetActive(true);
				cell.GetComponent<RectTransform>().anchoredPosition = GetCellPosition(m.id);
				Image img = cell.GetComponent<Image>();
				// An out-of-range structure keeps the prefab's sprite.
				if (m.structure >= 0 && m.structure < _prefabObject.datas.Length)
				{
					img.sprite = _prefabObject.datas[m.structure];
				}
				// Only the room whose id equals enemy uses colors[1]. Passing -1 colors every room
				// with colors[0]. If colors is too short, the prefab color is kept.
				int col = (m.id == enemy) ? 1 : 0;
				if (col < _prefabObject.colors.Length)
				{
					img.color = _prefabObject.colors[col];
				}
				_cells.Add(cell);
			}
			CDebug.Logx(CDEnum.MAP, "AutoMap.SetMapBaseDraw floor = {0} rooms = {1}", floor, _cells.Count);
		}

		/// 現在地
		public void SetMapPosition(int id)
		{
			_cursor.anchoredPosition = GetCellPosition(id);
		}

		Vector2 GetCellPosition(int id)
		{
			int3 v = MapBaseDataSet.GetId2Value(id);
			// Only x and y of the decoded id are used. For example, x = 3 and y = 2 at size 16
			// give (48, 32).
			return new Vector2(v.x * _cellSize, v.y * _cellSize);
		}
	}
}
