/*
 * Tracks a character's rank and experience. Level is derived from experience through the
 * calcStatusF curve in FunctionDataSet rather than being stored. The growth getter recomputes the
 * experience cap on every read: it is the experience for ExtraConstants.MAX_CHARALEVEL when
 * userData.gameData exists, otherwise 0. The exp getter clamps into 0 through growth and writes
 * the result back. Helper methods convert between levels and experience and express progress in
 * thousandths (RATE1000).
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	[DataContract]
	public class LevelData : DataSetBase {
		[DataMember]
		protected	int	_rank;
		[DataMember]
		protected	int	_exp;
		[DataMember]
		protected	int	_growth;
		[DataMember]
		protected	int	_coefficient;

		#region Propaty
		[IgnoreDataMember]
		public int	rank {
			// Clamps rank between the LEVELDATA rank minimum and maximum and stores the clamped
			// value.
			get { return _rank = Math.Min(DataSetDef.MAX_LEVELDATA_RANK, Math.Max(DataSetDef.MIN_LEVELDATA_RANK, _rank)); }
			set { _rank = value;  }
		}
		[IgnoreDataMember]
		public int	level {
			get { return FunctionDataSet.Instance.calcStatusF.GetLevel(exp); }
		}
		[IgnoreDataMember]
		public int	exp {
			// Because growth is 0 without userData.gameData, exp then reads 0, and this write-back
			// also zeroes the stored _exp.
			get { return _exp = Math.Min(growth, Math.Max(0, _exp)); }
			set { _exp = value; }
		}
		[IgnoreDataMember]
		public int	growth {
			get {
				// Any growth value passed to Set or the setter is overwritten here on the next
				// read.
				if (userData != null && userData.gameData != null) {
					_growth = GetExp(ExtraConstants.MAX_CHARALEVEL);
				}
				else {
					_growth = 0;
				}
				return _growth;
			}
			set { _growth = value;}
		}
		[IgnoreDataMember]
		public int coefficient {
			get { return _coefficient; }
			set { _coefficient = value; }
		}
		[IgnoreDataMember]
		public int MaxLevel {
			get {
				return FunctionDataSet.Instance.calcStatusF.GetLevel(growth); 
			}
		}
		#endregion

		#region Create
		public LevelData () {
			_rank		= DataSetDef.MIN_LEVELDATA_RANK;
			_exp		= 0;
			_growth		= SetGrowth("");
		}
		public LevelData (LevelData dat) {
			Set(dat);
		}
		public LevelData (params int[] args) {
			Set(new List<int>(args));
		}
		public LevelData (List<int> dat) {
			Set(dat);
		}

		public LevelData (int r, int e, string g, int sp = 0) {
			Set(r, e, g, sp);
		}

		public void Set(int r, int e, string g) {
			Set(r, e, SetGrowth(g), 0);
		}
		public void Set(LevelData dat) {
			// Both values are read through the recomputing getters, so the copy reflects the
			// current game data, not the source's stored fields.
			int g   = dat.growth;
			int e	= dat.exp;

			Set(dat.rank, e, g);
		}
		public void Set(List<int> dat) {
			List<int> tmp	= DataSetDef.SetList(dat, 3);

			// tmp[2] is an int, so this resolves to the Set(int, int, int, int) overload and
			// stores the growth value as given.
			Set(tmp[0], tmp[1], tmp[2]);
		}
		public void Set(int r, int e, int g, int sp = 0) {
			_rank		= r;
			_growth		= g;
			_exp		= e;
		}
		
		public LevelData (int r, int e, string g, int c, int sp = 0) {
			Set(r, e, g, c, sp);
		}

		public void Set(int r, int e, string g, int c, int sp = 0) {
			// A coefficient of zero or less falls back to ExtraConstants.LEVELUP_COEFFICIENT.
			_coefficient = c > 0 ? c : ExtraConstants.LEVELUP_COEFFICIENT;
			_rank		= r;
			_growth		= SetGrowth(g);
			_exp		= e;
		}

		public int SetGrowth(string levelMax) {
			if (userData == null || userData.gameData == null) { return 0; }
			// The argument is not read. The cap is the experience for level 80 + difficulty × 20;
			// for example, difficulty 2 gives the experience for level 120.
			return GetExp(80 + userData.gameData.difficulty * 20);
		}
		public int GetLevel(int ex) {
			return funcDS.calcStatusF.GetLevel(ex);
		}

		public int GetExp(int lv) {
			return funcDS.calcStatusF.GetExp(lv);
		}

		public int SetExp(int lv) {
			return _exp	= GetExp(lv);
		}

		public int SetGrowthExp(int lv) {
			_growth		= GetExp(lv);
			// Sets both the cap and the current experience to the experience for lv, so the
			// character sits at the top of that level's range.
			return _exp	= _growth;
		}

		public int NowExpPer() { 
			return NowExpPer(exp, level, level+1); 
		}

		/// <summary>
		/// Progress from nowLevel toward NextLevel in thousandths. For example, if GetExp(5)=100,
		/// GetExp(6)=300 and checkExp=250, then (250-100)*1000/200 = 750.
		/// </summary>
		private int NowExpPer(int checkExp, int nowLevel, int NextLevel) { 
			int  baseExp = GetExp(nowLevel),
			     needExp = GetExp(NextLevel) - baseExp, 
			     compExp = (checkExp - baseExp); 
			// A non-positive span returns 0, which avoids dividing by zero where the curve stops
			// rising.
			if (needExp <= 0) { return 0; } 
			return compExp * DataSetDef.RATE1000 / needExp; 
		}

		// 手軽に次のレベルのパーセンテージを取る方法。
		// 次のレベルに必要な経験値の割合に設定する
		public int SetNowLevelNowExpPer(int nowLevel, int nowPer) { 
			// First resets exp to the start of nowLevel. The percentage of the span to the next
			// level is added only when that next threshold really maps to a higher level. The
			// addition goes through the exp property, so it is still clamped by growth.
			int baseExp = SetExp(nowLevel), 
				nextExp = GetExp(nowLevel + 1);

			if (FunctionDataSet.Instance.calcStatusF.GetLevel(nextExp) > nowLevel) {
				int needExp = nextExp - baseExp; 
				exp += (needExp * nowPer) / DataSetDef.RATE1000;
			}
			return exp;
		}

		public int CalcExpPer(int addExp) {
			int tmpPer = 0,  tmpNext, tmpAdd = 1;
			// Each level threshold that exp + addExp reaches adds a full 1000. For example, at
			// level 5 with exp 250, GetExp(6)=300, GetExp(7)=600, GetExp(8)=1000 and addExp 400:
			// 650 reaches two thresholds for 2000, then NowExpPer(650, 7, 8) = 50*1000/400 = 125,
			// for a total of 2125.
			while (exp + addExp >= (tmpNext = GetExp(level + tmpAdd))) { 
				tmpPer += DataSetDef.RATE1000;
				tmpAdd++; 
			} 
			tmpPer += NowExpPer(exp + addExp, level + tmpAdd - 1, level + tmpAdd); 
			return tmpPer;
		}
		#endregion
	}
}
