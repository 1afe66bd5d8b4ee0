/*
 * Keeps the owned MStone entries, each pointing by position into the loaded master list and linked
 * to recipes, save items and guild level. CreatMStoneData builds one MStoneData per non-null
 * master row, then unlocks entries whose recipe open level is within guild[3]. Each MStoneData
 * holds two counts, number[0] and number[1], which CheckNumber keeps non-negative with number[0]
 * at least number[1]. AddNumber moves both counts, while UseNumber moves only the second.
 * SyntheticMStone checks recipe materials against item and stone stocks, and deducts them only
 * after the scan succeeds.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace DataSet
{
	[DataContract]
	public class MStoneDataControl : DataSetBase
	{
		[DataMember]
		private List<MStoneData> _mstonedata;
		[IgnoreDataMember]
		public List<MStoneData> mstonedata
		{
			get
			{
				// Created on first read, so callers never see a null list.
				_mstonedata = _mstonedata ?? new List<MStoneData>();
				return _mstonedata;
			}
			set { _mstonedata = value; }
		}

		public MStoneDataControl(){}

		public MStoneDataControl(MStoneDataControl dat)
		{
			Set(dat);
		}


		public void Set(MStoneDataControl dat)
		{
			_mstonedata = DataSetDef.ListClassCopy<MStoneData>(dat.mstonedata);
		}

		//マスタデータ情報作成イニシャライズ
		public void CreatMStoneData(LDMStoneDataSet dat)
		{
			if(dat != null)
			{
				_mstonedata = new List<MStoneData>();
				int _cnt = 0;
				// baseIndex keeps the master position, while index counts only non-null rows; a
				// master list [A, null, B] gives B baseIndex 2 and index 1.
				for(int _i = 0; _i < dat.Count; _i++)
				{
					if(dat[_i] != null)
					{
						_mstonedata.Add(new MStoneData(dat[_i], _i, _cnt++));
					}
				}
				CheckOpen();
			}
		}

		public void CheckOpen()
		{
			foreach(MStoneData d in mstonedata)
			{
				CheckOpen(d);
			}
		}

		public bool CheckOpen(string msid)
		{
			MStoneData _d = mstonedata.Find(a => a.datas != null && a.datas.id == msid);
			return CheckOpen(_d);
		}
		public bool CheckOpen(MStoneData msd)
		{
			bool _b = false;
			// Guild entry 3 is read before the null checks, so userData must be loaded even when
			// msd is null.
			int gulv = userData.gameData.guild[3];
			if (msd != null 
			&& msd.recipedata != null 
			&& msd.recipedata.openLevel <= gulv
			&& msd.itemdata != null)
			{
				// Sets the save item's open flag and returns true; a flag already set is never
				// cleared here.
				_b = msd.itemdata.open = true;
			}
			return _b;
		}


		public void DiscardMstone(string msid, int cnt = 1)
		{
			if(! StringExtensions.IsEmpty(msid))
			{
				// Looks the stone up in the saved control, not in this instance.
				MStoneData _d = UserDataSet.Save.mstoneData.GetMStoneData(msid);
				if(_d != null)
				{
					_d.CheckNumber();
					// A cnt above zero removes cnt from both counts, which AddNumber refuses if
					// either would go negative. A cnt of -1 removes number[1] entirely, so [5, 3]
					// becomes [2, 0]. Other values do nothing.
					if(cnt > 0)
					{
						_d.AddNumber(-cnt);
					}
					else if(cnt == -1)
					{
						_d.AddNumber(-_d.number[1]);
					}
				}
			}
		}

		public MStoneData SyntheticMStone(string msid, int cnt)
		{
			MStoneData _d = null;
			MStoneData _bd = GetMStoneData(msid);
			// Requires the stone to be unlocked, a recipe to exist, and resource 0 to be at least
			// the recipe's first resource.
			if(CheckOpen(_bd) 
			&& _bd.recipedata != null 
			&& userData.gameData.resource[0] >= _bd.recipedata.resource[0])
			{
				List<int> _icost = new List<int>();
				List<ItemData> _ilist = new List<ItemData>();
				List<int> _mcost = new List<int>();
				List<MStoneData> _mlist = new List<MStoneData>();
				bool _chk = false;
				for(int _i = 0; _i < _bd.recipedata.material.Count; _i++)
				{
					// An empty material id ends the material list.
					if(StringExtensions.IsEmpty(_bd.recipedata.material[_i].id))
					{
						break;
					}

					// The first two characters pick the stock: "it" for items, "ms" for stones.
					// Any other prefix leaves _chk as the previous material set it.
					switch(_bd.recipedata.material[_i].id.Substring(0,2))
					{
					case "it":
						ItemData _id = userData.itemData.GetItem(_bd.recipedata.material[_i].id);
						// Cost scales with cnt; cost 3 with cnt 2 needs 6 in stock.
						if(_id != null && _id.number >= (_bd.recipedata.material[_i].cost * cnt))
						{
							_ilist.Add(_id);
							_icost.Add(_bd.recipedata.material[_i].cost * cnt);
							_chk = true;
						}
						else
						{
							_chk = false;
						}
						break;
					case "ms":
						MStoneData _md = GetMStoneData(_bd.recipedata.material[_i].id);
						// Both stone counts must cover the scaled cost.
						if(_md != null && _md.CheckNumber((_bd.recipedata.material[_i].cost * cnt), 2))
						{
							_mlist.Add(_md);
							_mcost.Add(_bd.recipedata.material[_i].cost * cnt);
							_chk = true;
						}
						else
						{
							_chk = false;
						}
						break;
					default:
						break;
					}

					// The first shortfall stops the scan with _chk false, so nothing is deducted.
					if(! _chk)
					{
						break;
					}
				}

				//作れる場合は各素材をマイナスしアイテムを追加する
				if(_chk)
				{
					// Deduction runs only when the scan ended with _chk true, so a failed
					// synthesis leaves every stock as it was.
					for(int _i = 0; _i < _ilist.Count; _i++)
					{
						_ilist[_i].number -= _icost[_i];
					}

					for(int _i = 0; _i < _mlist.Count; _i++)
					{
						_mlist[_i].AddNumber(-_mcost[_i]);
					}

					// Returns the crafted stone after adding cnt; a failed check returns null.
					_bd.AddNumber(cnt);
					_d = _bd;
				}
			}
			return _d;
		}


		public MStoneData GetMStoneData(int idx)
		{
			// Indices at or below NONINDEX, or past the list end, return null.
			if(idx <= DataSetDef.NONINDEX || idx >= mstonedata.Count)
			{
				return null;
			}
			return mstonedata[idx];
		}

		public MStoneData GetMStoneData(string str, int sw = 0)
		{
			if(str == null)
			{
				return null;
			}

			// A nonzero sw matches the master name; zero matches the master id.
			if(sw != 0)
			{
				return mstonedata.Find(a => a.datas.name == str);
			}
			else
			{
				return mstonedata.Find(a => a.datas.id == str);
			}
		}

		public int GetMStoneDataIndex(string str, int sw = 0)
		{
			if(str == null)
			{
				return -1;
			}

			if(sw != 0)
			{
				return mstonedata.FindIndex(a => a.datas.name == str);
			}
			else
			{
				return mstonedata.FindIndex(a => a.datas.id == str);
			}
		}

		public int GetMStoneDataNumber(string str, int sw = 0)
		{
			int _r = 0;
			MStoneData _d = GetMStoneData(str, sw);
			if(_d != null)
			{
				// Owned count from number[0]; the use variant below reads number[1]. Both give 0
				// when nothing matches.
				_r = _d.number[0];
			}
			return _r;
		}


		public int GetMStoneDataUseNumber(string str, int sw = 0)
		{
			int _r = 0;
			MStoneData _d = GetMStoneData(str, sw);
			if(_d != null)
			{
				_r = _d.number[1];
			}
			return _r;
		}

		public void GetMStoneDataAddUseNumber(string str, int sw = 0, int val = 1)
		{
			MStoneData _d = GetMStoneData(str, sw);
			if(_d != null)
			{
				_d.UseNumber(val);
			}
		}

		public void GSEMStoneDataSetNumber(string str, int val)
		{
			// Expects str to name an existing entry.
			MStoneData _d = GetMStoneData(str);
			_d.SetNumber(val);
		}
		public void GSEMStoneDataAddNumber(string str, int val)
		{
			MStoneData _d = GetMStoneData(str);
			_d.AddNumber(val);
		}
	}


	[DataContract]
	public class MStoneData : DataSetBase
	{
		[DataMember]
		protected int _baseIndex;
		[DataMember]
		protected int _index;
		[DataMember]
		private List<int> _number;

		[IgnoreDataMember]
		public MStoneDataSet datas
		{
			get
			{
				// Resolves the master row by _baseIndex on every read; an out-of-range index or a
				// missing master gives null.
				if(_baseIndex <= DataSetDef.NONINDEX 
					|| LDMStoneDataSet.Instance == null 
					|| _baseIndex >= LDMStoneDataSet.Instance.Count)
				{
					return null;
				}
				return LDMStoneDataSet.Instance[_baseIndex];
			}
		}
		[IgnoreDataMember]
		public int baseIndex
		{
			get
			{
				// Clamped into NONINDEX..MAXINDEX and written back on read.
				_baseIndex = System.Math.Min(DataSetDef.MAXINDEX, System.Math.Max(DataSetDef.NONINDEX, _baseIndex));
				return _baseIndex;
			}
			set { _baseIndex = value; }
		}
		[IgnoreDataMember]
		public int index
		{
			get
			{
				_index = System.Math.Min(DataSetDef.MAXINDEX, System.Math.Max(DataSetDef.NONINDEX, _index));
				return _index;
			}
			set { _index = value; }
		}

		[IgnoreDataMember]
		public List<int> number
		{
			get{ return _number; }
			set{ _number = value; }
		}


		[IgnoreDataMember]
		public ItemData itemdata
		{
			get
			{
				if (datas == null
				|| UserDataSet.Save == null
				|| UserDataSet.Save.itemData == null)
				{
					return null;
				}
				// Matches the save item whose master id equals this stone's master id.
				return UserDataSet.Save.itemData.Find(a => a.datas != null && a.datas.id == datas.id);
			}
		}

		[IgnoreDataMember]
		public RecipeDataSet recipedata
		{
			get
			{
				if(datas == null)
				{
					return null;
				}
				// The recipe shares the stone's master id.
				return LDRecipeDataSet.Instance.Find(a => a.id == datas.id);
			}
		}



		public MStoneData()
		: base()
		{
			_baseIndex = DataSetDef.NONINDEX;
			_index = DataSetDef.NONINDEX;
			_number = DataSetDef.SetInitialize<int>(DataSetDef.MSTONEDATA_NUMBER, 0);
		}

		public MStoneData(MStoneData dat)
		{
			Set(dat);
		}


		public void Set(MStoneData dat)
		{
			_baseIndex = dat.baseIndex;
			_index = dat.index;
			_number = DataSetDef.ListCopy<int>(dat.number);
		}

		public MStoneData(MStoneDataSet dat, int baseIdx, int idx = -1)
		{
			// A baseIdx above NONINDEX wins; otherwise the master row's own index is used.
			_baseIndex = (baseIdx > DataSetDef.NONINDEX) ? baseIdx : dat.index;
			_index = idx;
			_number = DataSetDef.SetInitialize<int>(DataSetDef.MSTONEDATA_NUMBER, 0);
		}

		public void SetNumber(int val)
		{
			// Both counts are set to val, with negatives stored as 0.
			_number[0] = (val < 0) ? 0 : val;
			_number[1] = (val < 0) ? 0 : val;
		}

		public void CheckNumber()
		{
			if(number[0] < 0)
				number[0] = 0;
			if(number[1] < 0)
				number[1] = 0;
			// Raises number[0] to number[1]; [2, 5] becomes [5, 5].
			if(number[0] < number[1])
				number[0] = number[1];
		}

		public bool CheckNumber(int val, int sw = 2)
		{
			bool _b = false;
			// sw 0 tests number[0], sw 1 tests number[1], and any other value tests both.
			switch(sw)
			{
			case 0:
				if (_number[0] >= val)
					_b = true;
				break;
			case 1:
				if (_number[1] >= val)
					_b = true;
				break;
			default:
				if (_number[0] >= val && _number[1] >= val)
					_b = true;
				break;
			}
			return _b;
		}

		public bool AddNumber(int val)
		{
			bool _r = true;
			// A negative change is refused entirely if either count would drop below zero; [4, 2]
			// with -3 returns false and changes nothing.
			if(val < 0)
			{
				if((_number[0] + val) < 0
				|| (_number[1] + val) < 0)
				{
					//マイナスになるならfalse
					_r = false;
				}
			}

			if(_r)
			{
				_number[0] += val;
				_number[1] += val;
				CheckNumber();
			}
			return _r;
		}

		public bool IncNumber()
		{
			return AddNumber(1);
		}

		public bool DecNumber()
		{
			return AddNumber(-1);
		}

		public bool UseNumber(int val)
		{
			bool _r = false;
			CheckNumber();
			// Changes only number[1], and only when the result stays non-negative; IncUseNumber
			// passes -1 and DecUseNumber passes 1.
			if((_number[1] + val) >= 0)
			{
				_number[1] += val;
				_r = true;
			}
			return _r;
		}

		public bool IncUseNumber()
		{
			return UseNumber(-1);
		}

		public bool DecUseNumber()
		{
			return UseNumber(1);
		}
	}
}
