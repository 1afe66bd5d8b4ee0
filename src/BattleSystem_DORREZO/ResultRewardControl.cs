/*
 * Builds the reward list on the result screen. CreateResultReward copies the result data from the
 * parent ResultControl and starts a coroutine. The coroutine waits on the parent's reward wait
 * event, then instantiates one row per equipment id and one row per distinct material id under
 * their parent objects. Each row gets its item name and a sprite loaded from the item resource
 * path, and is added to the treasures list that Start creates. Equipment rows are placed by their
 * index in the list; material rows are placed by a running count of the rows actually shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using CoreSystem;
using TMPro;
using System.Linq;
using System;

namespace BattleSystem_DORREZO
{
	/// <summary>
	/// リザルト外装コントロール
	/// </summary>
	public class ResultRewardControl : MonoBehaviour
	{
		//=========================================================
		//　メンバ変数
		//=========================================================

		//親オブジェクト
		public ResultControl master;
		public TextMeshProUGUI trehun;                                        // トレジャーハンター経験値
		public GameObject equipParent;
		public GameObject materialParent;

		//プレハブ
		public GameObject equipPrefab;
		public GameObject materialPrefab;

		//ラグナ
		public List<Sprite>	ragnas;


		//宝箱のポジション管理構造体
		struct TreasurePosition
		{
			int _y;
			int _h;

			public int Y
			{
				get { return _y; }
			}
			public int H
			{
				get { return _h; }
			}

			/// <summary>
			/// Y is the local Y of the first row and H the spacing, so row n is placed at Y - n *
			/// H.
			/// </summary>
			public TreasurePosition( int y, int h )
			{
				_y = y;
				_h = h;
			}

		}

		//リザルト情報
		private ResultCode _co;

		//---------------------------------------------------------
		// 現在持っている宝箱のリスト
		//---------------------------------------------------------
		private List<GameObject> treasures = null;



		//---------------------------------------------------------
		// 装備の最初のポジション
		private int equipStartPos = 40;
		
		//---------------------------------------------------------
		// 素材の最初のポジション
		private int materialStartPos = 176;



		//---------------------------------------------------------
		// 報酬獲得表示作成
		//---------------------------------------------------------
		public void CreateResultReward()
		{
			//リザルト情報
			_co = master.resultCode;

            //表示開始
            StartCoroutine(ViewResult());
		}
		
		//---------------------------------------------------------
		// トレジャーハンター報酬のリザルト表示
		//---------------------------------------------------------
		private IEnumerator ViewResult()
		{
			//遷移待ち
			master.waitEventReward = null;
			// master.waitEventReward is cleared, then passed by reference into the wait, so the
			// wait and ResultControl share the same field.
			yield return new WaitForSecondsSkipEvent(-1, ref master.waitEventReward);

			// 装備アイテム表示
			for (int i1 = 0; i1  < _co.equips.Count; i1++)
			{
				
				//日本名
				ItemDataSet dat = LDItemDataSet.Instance.Find(i => i.id == _co.equips[i1]);

				//取得したアイテム表示作成
				if (!dat.IsNull())
				{
					//ビジュアル作成
					GameObject item = Instantiate(equipPrefab, equipParent.transform);

					//宝箱のポジション
					TreasurePosition treasurePos = new TreasurePosition(equipStartPos, 40);

					//宝箱の移動位置
					item.GetComponent<RectTransform>().localPosition = new Vector3(0, treasurePos.Y - ( i1 * treasurePos.H), 0);

					// Rows are placed with the list index i1, so row 2 sits at 40 - 2 * 40 = -40;
					// an id with no item data leaves its slot empty instead of closing the gap.
					item.GetComponent<ResultItemControl>().SetName(dat.name);
					// The resource path is "itemresource@", then the first three characters of the
					// id, ":" and the full id; an id shorter than three characters makes Substring
					// throw.
					item.GetComponent<ResultItemControl>().SetImage(AssetLoad.Load<Sprite>("itemresource@" + dat.id.Substring(0, 3) + ":" + dat.id));

					Debug.Log(i1.ToString() + ". 装備ID:" + _co.equips[i1] + "【" + dat.name + "】 " );
					// treasures is created in Start, so this needs Start to have run first.
					treasures.Add(item);
				}

			}

			//------
			Dictionary<string, int> different = new Dictionary<string, int>();

			// Counts each material id, e.g. [A, B, A] gives {A: 2, B: 1}, so repeated drops become
			// one row.
			for (int i1 = 0; i1 < _co.materials.Count; i1++)
			{
			if (different.ContainsKey(_co.materials[i1]))
				{
				different[_co.materials[i1]]++;
				}
				else
				{
				different.Add(_co.materials[i1], 1);
				}
			}

			// Rows come out in id order, not in drop order.
			var result = different.OrderBy(x => x.Key);


			// 素材アイテム表示
			int d1  = 0;
			// d1 grows only for ids found in the item data, so shown rows stay packed: the third
			// row lands at 176 - 2 * 32 = 112.
			foreach (var it in result)
			{
				

				// After 13 rows the coroutine ends, and any further materials are not shown.
				if (d1 == 13) { yield break; }

				//日本名
				ItemDataSet dat = LDItemDataSet.Instance.Find(i => i.id == it.Key);
				
				//取得したアイテム表示作成
				if (!dat.IsNull())
				{
					//ビジュアル作成
					GameObject item = Instantiate(materialPrefab, materialParent.transform);

					//宝箱のポジション
					TreasurePosition treasurePos = new TreasurePosition(materialStartPos, 32);

					//宝箱の移動位置
					item.GetComponent<RectTransform>().localPosition = new Vector3(0, treasurePos.Y - ( d1 * treasurePos.H), 0);

					//ラグナ報酬
					if ( dat.id.IndexOf("E15") == -1 )
					{
					
						//アイテム表示
						item.GetComponent<ResultItemControl>().SetImage(AssetLoad.Load<Sprite>("itemresource@" + it.Key.Substring(0, 3) + ":" + it.Key));
						// A count of 1 shows the bare name; a count of 3 appends a full-width
						// space and "x3".
						item.GetComponent<ResultItemControl>().SetName(String.Format("{0}{1}", dat.name, it.Value <= 1 ? "" : "　x" + it.Value));

					}
					else
					{
					
						//アイテム表示
						item.GetComponent<ResultItemControl>().SetImage(AssetLoad.Load<Sprite>("itemresource@" + it.Key.Substring(0, 3) + ":" + it.Key));
						// Ids that contain "E15" get "のラグナ" added to the name; the image is loaded
						// the same way as in the other branch.
						item.GetComponent<ResultItemControl>().SetName(String.Format("{0}{1}", dat.name + "のラグナ", it.Value <= 1 ? "" : "　x" + it.Value));

					}

					Debug.Log(d1.ToString() + ". 素材D:" + it.Key + "【" + dat.name + "】 " );
					d1++;
					treasures.Add(item);
				}

			}
			


		}

		// ラグナ判定
		private int GetRagna(string id)
		{
			// Maps "E13-02" to "E13-41" onto 1 to 40 in order; any other id, including null, falls
			// through to 0.
			switch (id)
			{
				case "E13-02"	:	return 1;
				case "E13-03"	:	return 2;
				case "E13-04"	:	return 3;
				case "E13-05"	:	return 4;
				case "E13-06"	:	return 5;
				case "E13-07"	:	return 6;
				case "E13-08"	:	return 7;
				case "E13-09"	:	return 8;
				case "E13-10"	:	return 9;
				case "E13-11"	:	return 10;
				case "E13-12"	:	return 11;
				case "E13-13"	:	return 12;
				case "E13-14"	:	return 13;
				case "E13-15"	:	return 14;
				case "E13-16"	:	return 15;
				case "E13-17"	:	return 16;
				case "E13-18"	:	return 17;
				case "E13-19"	:	return 18;
				case "E13-20"	:	return 19;
				case "E13-21"	:	return 20;
				case "E13-22"	:	return 21;
				case "E13-23"	:	return 22;
				case "E13-24"	:	return 23;
				case "E13-25"	:	return 24;
				case "E13-26"	:	return 25;
				case "E13-27"	:	return 26;
				case "E13-28"	:	return 27;
				case "E13-29"	:	return 28;
				case "E13-30"	:	return 29;
				case "E13-31"	:	return 30;
				case "E13-32"	:	return 31;
				case "E13-33"	:	return 32;
				case "E13-34"	:	return 33;
				case "E13-35"	:	return 34;
				case "E13-36"	:	return 35;
				case "E13-37"	:	return 36;
				case "E13-38"	:	return 37;
				case "E13-39"	:	return 38;
				case "E13-40"	:	return 39;
				case "E13-41"	:	return 40;
			}
			return 0;
		}


		//------------------------------------------

		private void Start()
		{
			//宝箱リスト
			treasures = new List<GameObject>();
		}

		// Update is called once per frame
		void Update()
		{
		}
	}

}
