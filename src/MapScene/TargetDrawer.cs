/*
 * Builds one map-target object per MapData entry and keeps them in `targets`, which every other
 * method loops over or searches by mapId. DrawTargets creates each target from `_prefab` under
 * `_list`, wires it to the camera, the move handler, the scene control and this drawer, then sets
 * its map data. Each frame, Update copies the GraphicRaycaster's enabled flag onto every town, so
 * town input follows the UI raycaster. The position helpers find a target by mapId and return its
 * world position raised by fixed or per-target offsets. The selection helpers clear every target's
 * mark first, then mark the matching targets with a chosen sprite index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DataSet;

using Debug = UnityEngine.Debug;

namespace MapScene
{
	public class TargetDrawer : MonoBehaviour
	{
		/// <summary>
		/// Polled every frame through SetTargetActiveCheck; while it is unassigned, town input is
		/// left untouched.
		/// </summary>
		[SerializeField]
		private	GraphicRaycaster	_GraphicRaycaster;

		// オブジェクト
		[SerializeField]
		private	GameObject	_prefab;
		[SerializeField]
		private	GameObject	_info;
		[SerializeField]
		private	Transform	_list;
		[SerializeField]
		private	Transform	_targetCanvas;
		// 領地
		public	List<MapTargetHandlerBase>	targets;
		// 領地インフォ
		public	List<TargetInfoHandler>		targetsinfo;

		// ストラクチャー
		[SerializeField]
		private	MapMoveHandler	_crowd;
		/// <summary>
		/// Cast to MapTargetHandlerBaseInterface in DrawTargets, so the assigned component must
		/// implement that interface or the cast throws InvalidCastException.
		/// </summary>
		[SerializeField]
		private	MonoBehaviour	_mapSceneControl;
		/// <summary>
		/// Handed to each town in DrawTargets only when set, so SetStructure affects only targets
		/// created after it.
		/// </summary>
		[SerializeField]
		private	Object			_townImageObject;
		[SerializeField]
		private	Camera			_maincamera;
		[SerializeField]
		private	bool			_infopanel;
		/// <summary>
		/// Last floor given to SetFloorEnable; GetFloorEnable returns it unchanged.
		/// </summary>
		[SerializeField]
		private int		roomFloor; // ルームフロア

		// ターゲットマップアイテム
		[SerializeField]
		TargetMapGroundHandler	_TargetMapGroundHandler;

		private void Start()
		{
		}

		private void Update()
		{
			// Runs every frame, so collider state tracks the raycaster without callers having to
			// push changes.
			SetTargetActiveCheck();
		}

		// ターゲットマップアイテム
		public void SetTargetMapGround(TargetMapGroundHandler n)
		{
			_TargetMapGroundHandler	= n;
		}

		// マップに参照するデータを返します
		public	MapData	GetTargetsMapData(int ix)
		{
			// ix is a position in `targets`, not a mapId; null comes back when ix is at or past
			// Count.
			MapData	a = null;

			if(ix < targets.Count)
			{
				a = targets[ix].mapData;
			}

			return	a;
		}

#region インフォ領地
		// インフォ領地アップデート
		public void InfoTargetUpdate()
		{
			for(int i=0;i < targets.Count;i++)
			{
				targets[i].InfoUpdate();
			}
		}
		// インフォ使用
		public bool IsInfoTargets
		{
			// Info markers need both the canvas parent and the prefab assigned.
			get{ return (_targetCanvas != null && _info != null); }
		}
		// インフォ領地を作る
		public TargetInfoHandler GetInfoTargets(int id,int ix)
		{
			TargetInfoHandler	a = null;

			// When info is unusable the result is null; otherwise the clone is named from both
			// numbers, e.g. id 3 and ix 1 give "info_3_1".
			if(IsInfoTargets)
			{
				GameObject	go = Instantiate(_info,_targetCanvas);
				go.name = "info_" + id.ToString() + "_" + ix.ToString();
				a = go.GetComponent<TargetInfoHandler>();
			}
			return	a;
		}
#endregion
		// パシフィックマップの開始地点を得ます
		public Vector3 GetStartTargets()
		{
			// Returns the origin whatever the targets hold.
			Vector3	v = Vector3.zero;

			return	v;

		}
		// マップの開始地点を得ます
		public Vector3 GetStartTargets(int id)
		{
			Vector3	v = Vector3.zero;

			// Uses the first target whose mapId matches and lifts it by 30; e.g. a target at
			// (10,2,-4) gives (10,32,-4). With no match the result stays zero.
			for(int i=0;i < targets.Count;i++)
			{
				if(targets[i].mapId == id)
				{
					v.x  = targets[i].transform.position.x;
					v.y  = 30;
					v.y += targets[i].transform.position.y;
					v.z  = targets[i].transform.position.z;
					break;
				}
			}
			return	v;
		}
		// グループ内領地のindexを得る
		public int GetStartTargetsIndex(int ix)
		{
			// The argument is compared with mapId; -1 means no target has it.
			return targets.FindIndex((a)=>{
				return	(a.mapId == ix);
			});
		}
		// グループ内領地開始位置
		public Vector3 GetStartTargetsPos(int ix)
		{
			// Falls back to (0,30,0) when no target matches; a match adds 30 plus
			// targetHandler.offset, e.g. position (4,1,6) with offset 2 gives (4,33,6).
			Vector3				v = new Vector3(0,30,0);

			MapTargetHandlerBase	tg = targets.Find((a)=>{
				return	(a.mapId == ix);
			});

			if(tg != null)
			{
				v.x  = tg.transform.position.x;
				v.y  = 30;
				v.y += tg.transform.position.y;
				v.z  = tg.transform.position.z;
				v.y += tg.targetHandler.offset;
			}
			return	v;
		}

		// グループ内領地オブジェクトの移動用設置位置
		public Vector3 GetIndexTargetsPos(int ix)
		{
			// Same lookup as GetStartTargetsPos but without the extra 30; with no match it returns
			// zero.
			Vector3				v = new Vector3(0,0,0);

			MapTargetHandlerBase	tg = targets.Find((a)=>{
				return	(a.mapId == ix);
			});

			if(tg != null)
			{
				v.x  = tg.transform.position.x;
				v.y  = tg.transform.position.y;
				v.z  = tg.transform.position.z;
				v.y += tg.targetHandler.offset;
			}
			return	v;
		}
		// 領地のストラクチャーを設定する
		public void SetStructure(Object m)
		{
			_townImageObject	= m;
		}
		// 領地
		public	void	DrawTargets(List<MapData> map)
		{
			// The list is replaced rather than appended to, so `targets` holds only this call's
			// map entries in map order.
			targets	= new List<MapTargetHandlerBase>();

			for(int i=0;i < map.Count;i++)
			{
				MapData	dt = map[i];

				GameObject				go = Instantiate(_prefab,_list);
				go.name = "target_" + dt.id.ToString();
				MapTargetHandlerBase	a  = go.GetComponent<MapTargetHandlerBase>();

				a.maincamera			= _maincamera;
				a.SetMapMoveHandler(_crowd);
				a.SetMapSceneControl((MapTargetHandlerBaseInterface)_mapSceneControl);
				a.SetTargetDrawer(this);

				// The structure is set before SetMap so the town already has its prefab source
				// when the map data arrives.
				if(_townImageObject != null)
				{
					a.towns.SetStructure(_townImageObject);
				}

				a.SetMap(dt);
				a.towns.SetSelectMark(false);
				// The first flag is true when dominion is anything other than -1.
				a.targetHandler.Actioned((dt.dominion != -1),false,0);
				targets.Add(a);
			}
		}
#region 入力停止変更時
		// フォーカスする
		public	void	OnTownFocus(int n,float dl)
		{
			// Uses Camera.main, not `_maincamera`; n is an index into `targets`, and the camera
			// keeps its height while x and z ease to the target over one second after a delay of
			// dl.
			Camera		c = Camera.main;

			// 既存のDoTweenを停止
			c.transform.DOKill(false);

			Vector3		v = c.transform.position;

			v.x = targets[n].transform.position.x;
			v.z = targets[n].transform.position.z;
			c		.transform.DOMove(v,   1).SetEase(Ease.OutQuart).SetDelay(dl);
		}
#endregion
#region マップフロア
		// フロア対応アイテム
		public void SetFloorEnable(int ix)
		{
			// The floor is stored first, then targets are filtered, then the ground handler
			// follows when one is set.
			roomFloor	=	ix;
			UpdateFloorEnable(roomFloor);

			if(_TargetMapGroundHandler)
			{
				_TargetMapGroundHandler.SetFloorEnable(roomFloor);
			}
		}
		// フロア
		public int	GetFloorEnable()
		{
			return	roomFloor;
		}

		// 階層のマップ領地を再構築
		public	void	UpdateFloorEnable(int	f)
		{
			for(int i=0;i < targets.Count;i++)
			{
				// Only targets whose idfloor equals f stay active; every other target is
				// deactivated.
				targets[i].gameObject.SetActive(targets[i].mapData.idfloor == f);
			}
		}
		// アイドル時の動きの再生成
		public void UnitUpdateStandby()
		{
			for(int i=0;i < targets.Count;i++)
			{
				targets[i].UnitUpdateStandby();
			}
		}
#endregion
#region 領地のセレクトマーク/ルート描画
		// 選択初期化
		public	void	SelectReset()
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				// The cast selects the UIMapData overload of UpdateSelect, which clears the mark
				// when given null.
				tg.UpdateSelect((UIMapData)null);
				tg.towns.SetTownEnable(true);
			}
		}
		// 選択初期化
		public	void	SelectMarkReset()
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				tg.towns.SetSelectMark(false);
			}
		}
		// 移動先設定
		public void SetTargetMoveReset()
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				tg.towns.SetTownEnable(true);
			}
		}

		// 移動先設定
		public void SetTargetMove(List<MapData> mp)
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				// A town accepts input only when mp holds a MapData with its id; an empty mp
				// disables every town.
				tg.towns.SetTownEnable((mp.FindIndex((a)=>{ return (a.id == tg.mapId); }) != -1));
			}
		}
		// 適用マップIDを設定する
		public void SetTargetMoveEnable(List<int> ids)
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				tg.towns.SetTownEnable(ids.Contains(tg.mapId));
			}
		}

		// 入力チェック 
		public void SetTargetMoveEnableCheck()
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				// Only logs each mapId with its collider state; nothing is changed.
				Debug.LogFormat("ck = {0}.{1}",tg.mapId,tg.towns.Collider.enabled);
			}
		}

		public void SetTargetActiveCheck()
		{
			if(_GraphicRaycaster != null)
			{
				SetTargetActive(_GraphicRaycaster.enabled);
			}
		}

		// 入力管理
		public void SetTargetActive(bool b)
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				// SetTownActive enables the collider only if the town's IsInput is also set.
				tg.towns.SetTownActive(b);
			}
		}

		// ターゲットのマーカー表示
		public void SelectDraw(UIMapData dat)
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				// The target matching selectTown.id receives the data; every other target is
				// cleared.
				if(tg.mapId == dat.selectTown.id)
				{
					tg.UpdateSelect(dat);
				}
				else
				{
					tg.UpdateSelect((UIMapData)null);
				}
			}
		}

		public void SelectDraw(MapData dat,int n=0)
		{
			// マークを消す
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				// All marks are cleared first so only the single match ends up marked, using
				// sprite n.
				tg.UpdateSelect(false);
			}

			MapTargetHandlerBase	f  = targets.Find((a)=>{
				return	(a.mapId == dat.id);
			});

			if(f != null)
			{
				f.towns.SetSelectMarkSprite(n);
				f.UpdateSelect(true);
			}
		}
		// ターゲットのマーカー表示
		public void SelectDraw(List<MapData> dat,int n=0)
		{
			// マークを消す
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				tg.UpdateSelect(false);
			}
			for(int i=0;i < dat.Count;i++)
			{
				MapTargetHandlerBase	tg  = targets.Find((a)=>{
					return	(a.mapId == dat[i].id);
				});
				if(tg != null)
				{
					// The first entry uses sprite 0 and the rest use n; e.g. n=2 over three
					// entries gives 0, 2, 2.
					int	rot = (i == 0 ? 0 : n);
					tg.towns.SetSelectMarkSprite(rot);
					tg.UpdateSelect(true);
				}
			}
		}
		// ターゲットのマーカー表示
		public void SelectDrawRotOne(int id,int rot)
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				tg.UpdateSelect(false);
			}
			MapTargetHandlerBase	f  = targets.Find((a)=>{
				return	(a.mapId == id);
			});
			if(f != null)
			{
				// Sprite index is rot+1, so rot 0 shows sprite 1.
				f.towns.SetSelectMarkSprite(rot+1);
				f.UpdateSelect(true);
			}
		}
		// ターゲットのマーカー表示
		public void SelectDrawRotOneLine(List<int> id,int rot)
		{
			for(int i=0;i < targets.Count;i++)
			{
				MapTargetHandlerBase	tg = targets[i];
				// Clears and marks in one pass: listed ids get sprite rot+1, all others are
				// cleared.
				if(id.Contains(tg.mapId))
				{
					tg.towns.SetSelectMarkSprite(rot+1);
					tg.UpdateSelect(true);
				}
				else
				{
					tg.UpdateSelect(false);
				}
			}
		}
		// ターゲットのマーカー表示
		public void SelectDrawRot(List<MapData> dat)
		{
			for(int i=0;i < targets.Count;i++)
			{
				targets[i].UpdateSelect(false);
			}
			for(int i=0;i < dat.Count;i++)
			{
				MapTargetHandlerBase	tg  = targets.Find((a)=>{
					return	(a.mapId == dat[i].id);
				});
				if(tg != null)
				{
					// The first entry uses sprite 0; each later entry uses its own rot+1, e.g.
					// rots 3, 0, 2 give sprites 0, 1, 3.
					int	rot = (i == 0 ? 0 : dat[i].rot+1);
					tg.towns.SetSelectMarkSprite(rot);
					tg.UpdateSelect(true);
				}
			}
		}
		// ターゲットのマーカー表示クリア
		public void SelectDrawReset()
		{
			for(int i=0;i < targets.Count;i++)
			{
				targets[i].UpdateSelect(false);
			}
		}
		// マップIDからターゲットを返す
		public MapTargetHandlerBase GetTarget(int id)
		{
			// Returns null when no target has the id.
			int ix = targets.FindIndex((a)=>{ return (a.mapId == id); });
			if(ix != -1)
			{
				return	targets[ix];
			}
			return	null;
		}

		// 指定の領地表示
		public void GetTargetActive(int id,bool b)
		{
			GetTarget(id).targetHandler.Active(b);
		}

		// 指定の領地の位置
		public Vector3 GetTargetPosition(int id,float o=10)
		{
			// Raises the target's position by o, 10 by default; e.g. y=5 becomes 15.
			Vector3	v = GetTarget(id).transform.position;
			v.y += o;
			return	v;
		}
		// 入力フラグ
		public	void SetInputEbabled(bool b)
		{
			for(int i=0;i < targets.Count;i++)
			{
				// Forwards the flag to every target unchanged.
				targets[i].SetInputEbabled(b);
			}
		}
#endregion
	};
}
