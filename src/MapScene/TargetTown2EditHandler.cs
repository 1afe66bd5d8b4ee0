using UnityEngine;

namespace MapScene
{
	public class TargetTown2EditHandler : TargetTown2Handler
	{
		private void Awake()
		{
		}

		// Start is called before the first frame update
        private void Start()
		{
		}

		// Update is called once per frame
        private void Update()
		{
		}
		// Editor用にオブジェクトを生成する
		public void	SetEditTown(int n)
		{
			// 検索
			if(_townPrefabObject == null) // 無かったら探す
			{
				// The asset is loaded on demand because Start may not have run at edit time.
				_townPrefabObject = Resources.Load<TownPrefabObject2>("TownPrefabObjects");	// NG Resource	
			}

			// 既存オブジェクト
			GameObject	tmp = _town;
			// The previous town is destroyed whether or not n is valid.
			if(n >= 0 && n < _townPrefabObject.datas.Length && _townPrefabObject.datas[n] != null)
			{
				_town = GameObject.Instantiate(_townPrefabObject.datas[n],transform);
				_town.transform.localPosition = Vector3.zero;
				_town.transform.localScale    = Vector3.one;
			}
			if(tmp != null)
			{
				// エディター情報消去
				DestroyImmediate(tmp);
			}
		}
	}
}
