/*
 * Fills an item detail panel from one item record: name, rarity and category icons, frame, count,
 * price, equippable jobs, passive texts, sockets, enchant and passive-skill blocks, the eight
 * status values and the comment. Most widgets are null-checked, so a prefab can carry only the
 * parts it needs. Passing null clears the comment and hides the panel instead. Two serialized
 * flags change the output: _buyprice picks the purchase or sale price, and _addstatus makes each
 * status show the item's add value beside its current value.
 */
using System.Collections.Generic;

using UnityEngine;
using CoreSystem;
using UnityEngine.UI;
using TMPro;
using CoreSystem.Expander;
using static UserDataSet;

namespace ItemListInfo
{
	public class ItemInfoViewHandler : CoreMonoBehaviour
	{
		#region Image
		[SerializeField][SetComponent("panel")]
		private GameObject panel;
		[SerializeField][SetComponent("panel/Name")]
		private ValueControl itemname;
		[SerializeField][SetComponent("panel/rare")]
		private Image _rank;
		[SerializeField][SetComponent("panel/Strengthen")]
		private ValueControl streng;
		[SerializeField][SetComponent("panel/Price")]
		private ValueControl price;
		[SerializeField][SetComponent("panel/status/Value{0}", 8)]
		private ValueControl[] stat;
		//	通常
		[SerializeField][SetComponent("panel/Status/hp")]
		private ValueControl hp;
		[SerializeField][SetComponent("panel/Status/mp")]
		private ValueControl mp;
		[SerializeField][SetComponent("panel/Status/pow")]
		private ValueControl pow;
		[SerializeField][SetComponent("panel/Status/def")]
		private ValueControl def;
		[SerializeField][SetComponent("panel/Status/spd")]
		private ValueControl spd;
		[SerializeField][SetComponent("panel/Status/tec")]
		private ValueControl tec;
		[SerializeField][SetComponent("panel/Status/mnd")]
		private ValueControl mnd;
		[SerializeField][SetComponent("panel/Status/she")]
		private ValueControl she;
		[SerializeField][SetComponent("panel/JobLayout/jobs{0}", 15)]
		private Image[] jobs;
		[SerializeField][SetComponent("panel/Sockets/Block{0}", 9)]
		private ItemListBlockHandler[] _sokets;
		[SerializeField][SetComponent("panel/dpassive{0}", 2)]
		private ValueControl[] _dpassive;
		[SerializeField]
		private ValueControl _stonetype;
		[SerializeField]
		private Sprite soketsblank;

		[SerializeField][SetComponent("panel/equip")]
		private Image equip;

		[SerializeField]
		private EffectBlockHandler[] _enchants;
		[SerializeField]
		private EffectBlockHandler[] _eassives;


		[SerializeField][SetComponent("panel/comment")]
		private ValueControl comment;
		#endregion
		[SerializeField][SetAsset("PaysImageObjects")]
		private PaysImageObject paysImage;
		[SerializeField][SetAsset("RankImageObjects")]
		private RankImageObject _rankImage;
		[SerializeField][SetAsset("JobImageObjects")]
		private JobImageObject _jobImage;
		[SerializeField][SetAsset("EquipImageObjects")]
		private EquipImageObject _equipImage;
		[SerializeField]
		private bool _buyprice;
		[SerializeField]
		private Image _frameback;
		[SerializeField]
		private Sprite[] _frameimage;
		[SerializeField]
		private ValueControl _number;
		/// <summary>
		/// When false, the second value of every status field is forced to 0.
		/// </summary>
		[SerializeField]
		private bool _addstatus;

		private void Start()
		{

		}

		// Update is called once per frame
		private void Update()
		{

		}

		public void ViewData( FunctionSets.ItemsData im)
		{
			if(im != null)
			{
				// The equipment image is loaded from the "itemresource@" bundle named after
				// im.image. With no image, the previous sprite and visibility are left as they
				// were.
				if(equip != null&&!StringExtensions.IsEmpty(im.image))
				{
					equip.gameObject.SetActive(true);
					AssetBundleNames an = new AssetBundleNames("itemresource@" + im.image);
					equip.sprite = AssetLoad.Load<Sprite>(an);
				}
				//name
				if(itemname != null)
				{
					//名前
					itemname.TextTarget2.text = im.name;
					// With debug switch 3 on, the name is prefixed by the uid; uid 42 with name
					// Sword shows "42:Sword".
					if(GameDatas.debugSwitch[3])
					{
						itemname.TextTarget2.text = im.uid + ":" + im.name;
					}
					// The category also serves as the index into the equip sprite list.
					itemname.targetImage.sprite = _equipImage.sprites[im.category];
				}
				//背景
				if(_frameback != null && _frameimage.Length > 0)
				{
					// Frame index: category 8 picks frame 1. Otherwise useing 3 picks 2, and five
					// or more sockets pick 3; both fall back to 0 when only one frame sprite
					// exists. Category 8 wins over the other checks.
					int si = 0;
					if(im.category == 8) si = 1;
					else
					{
						if(im.useing == 3)
						{
							si = _frameimage.Length > 1 ? 2 : 0;
						}
						else if(im.socket.Count >= 5)
						{
							si = _frameimage.Length > 1 ? 3 : 0;
						}
					}
					_frameback.sprite = _frameimage[si];
				}
				if(_number != null)
				{
					// Categories 6 and up show the held number; lower categories hide the count.
					if(im.category >= 6)
					{
						_number.value1 = im.number;
						_number.gameObject.SetActive(true);
					}
					else
					{
						_number.gameObject.SetActive(false);
					}
				}


				//レア度
				if(_rank != null)
				{
					_rank.gameObject.SetActive(true);
					_rank.sprite = _rankImage.sprites[im.rank];
				}
				//強化数
				if(streng != null)
				{
					streng.value1 = im.enchant;
				}
				//値段
				if(price != null)
				{
					if(_buyprice)
					{
						price.value1 = im.price;
					}
					else
					{
						price.value1 = im.saleprice;
					}
				}

				//装備可能キャラ
				List<DataSet.DivisionData> plist = Save.divisions.player;
				// Job icon i shows only if the permission list contains i as a string and the
				// player divisions include one whose first unit has job i and a release of at
				// least 0.
				for(int i = 0; i < jobs.Length; i++)
				{
					var py = plist.Find(delegate(DataSet.DivisionData a)
					{
						return a != null && a.units[0].unitDatas.job == i && a.units[0].release >= 0;
					});
					if(jobs[i] != null)
					{
						if(im.permission.Contains(i.ToString()) && py != null)
						{
							jobs[i].gameObject.SetActive(true);
						}
						else
						{
							jobs[i].gameObject.SetActive(false);
						}
					}
				}
				//効果
				if(_dpassive[0] != null)
				{
					_dpassive[0].text = im.dpassive[0];
				}
				if(_dpassive[1] != null)
				{
					_dpassive[1].text = im.dpassive[1];
				}

				if(_stonetype != null)
				{
					_stonetype.text = im.stoneType;
				}

				//ソケット
				for(int i = 0; i < 9; i++)
				{
					if(_sokets[i] != null)
					{
						if(i < im.socketz.Count)
						{
							_sokets[i].Blankimage.SetActive(false);
							_sokets[i].SetData(im.socketz[i]);
						}
						else
						{
							_sokets[i].SetData(null);
							_sokets[i].Blankimage.SetActive(true);
						}
					}
				}
				//パッシブ・エキストラ
				for(var i = 0; i < _enchants.Length; i++)
				{
					if(_enchants[i] != null)
					{
						_enchants[i].ViewData(im.passives[i]);
					}
				}
				// Passive-skill blocks beyond the item's skill count receive null.
				for(var i = 0; i < _eassives.Length; i++)
				{
					if(_eassives[i] != null)
					{
						if(i < im.passiveSkills.Count)
							_eassives[i].ViewData(im.passiveSkills[i]);
						else
							_eassives[i].ViewData(null);
					}
				}
				//ステータス
				if(hp != null)
				{
					// value1 is the current stat. value2 stays 0 unless _addstatus is set, in
					// which case it shows add, the difference ItemInfo1Handler writes for
					// comparisons.
					hp.value1 = im.hp.now;
					hp.value2 = 0;
					if(_addstatus) hp.value2 = im.hp.add;
				}
				if(mp != null)
				{
					mp.value1 = im.mp.now;
					mp.value2 = 0;
					if(_addstatus) mp.value2 = im.mp.add;
				}
				if(pow != null)
				{
					pow.value1 = im.pow.now;
					pow.value2 = 0;
					if(_addstatus) pow.value2 = im.pow.add;
				}
				if(def != null)
				{
					def.value1 = im.def.now;
					def.value2 = 0;
					if(_addstatus) def.value2 = im.def.add;
				}
				if(spd != null)
				{
					spd.value1 = im.spd.now;
					spd.value2 = 0;
					if(_addstatus) spd.value2 = im.spd.add;
				}
				if(tec != null)
				{
					tec.value1 = im.tec.now;
					tec.value2 = 0;
					if(_addstatus) tec.value2 = im.tec.add;
				}
				if(mnd != null)
				{
					mnd.value1 = im.mnd.now;
					mnd.value2 = 0;
					if(_addstatus) mnd.value2 = im.mnd.add;
				}
				if(she != null)
				{
					she.value1 = im.she.now;
					she.value2 = 0;
					if(_addstatus) she.value2 = im.she.add;
				}

				if(comment != null)
				{
					comment.text = im.comment;
				}
				panel.SetActive(true);
			}
			else
			{
				// Null input only clears the comment and hides the panel; the other widgets keep
				// their last values.
				if(comment != null)
				{
					comment.text = "";
				}
				panel.SetActive(false);
			}
		}
	}

}
