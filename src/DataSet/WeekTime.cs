/*
 * Stores a week value and a time value, each clamped to its DataSetDef range when read, with the
 * clamped value written back. Setters store raw values, so out-of-range input is corrected on
 * first access. IncTime steps through the values as a cycle: time wraps into the next week, and
 * the last week wraps to the first. GetWeekCoef turns a list of integers into a rate, scoring each
 * entry by whether it matches the week, pairs with it, or neither.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;

using DataSet;

namespace DataSet {
	///	<summary>
	///	曜日、時間を示すデータ
	///	</summary>
	[DataContract]
	public class WeekTime : DataSetBase {

		///	<summary>
		///	日付
		///	</summary>
		[DataMember]	private			int					_week;

		///	<summary>
		///	時間
		///	</summary>
		[DataMember]	private			int					_time;

		///	<summary>
		///	日付　アクセサ
		///	</summary>
		[IgnoreDataMember] public		int					week{
			get {
				// Clamps _week into the range MIN_WEEK to MAX_WEEK and stores the result, so
				// GetWeekS always indexes STR_WEEK with a clamped value.
				return _week = Math.Min(DataSetDef.MAX_WEEK,Math.Max(DataSetDef.MIN_WEEK,_week));
			}
			set {
				_week = value;
			}
		}

		///	<summary>
		///	時間　アクセサ
		///	</summary>
		[IgnoreDataMember] public		int					time{
			get {
				// Clamps _time into the range MIN_TIME to MAX_TIME and stores the result.
				return _time = Math.Min(DataSetDef.MAX_TIME,Math.Max(DataSetDef.MIN_TIME , _time));
			}
			set {
				_time = value;
			}
		}

		public WeekTime() {
			week	= DataSetDef.MIN_WEEK;
			time	= DataSetDef.MIN_TIME;
		}

		public WeekTime( int wk , int tm ) {
			week	= wk;
			time	= tm;
		}

		public WeekTime (List<int> startTime) {
			week	= startTime[0];
			time	= startTime[1];
		}

		public WeekTime (double[] startTime) {
			week	= (int)startTime[0];
			time	= (int)startTime[1];
		}

		public WeekTime( WeekTime dat ) {
			week	= dat.week;
			time	= dat.time;
		}

		public void Set( int wk , int tm ) {
			week		= wk;
			time		= tm;
		}

		public void Set( WeekTime dat ) {
			week		= dat.week;
			time		= dat.time;
		}

		public bool Day {
			get {
				// True only when the clamped time is exactly 0, whatever MIN_TIME is.
				if ( time != 0 ) {
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// wkの文字列を取得する
		/// </summary>
		/// <returns>wkの文字列</returns>
		[IgnoreDataMember] public string GetWeekS {
			get {
				return DataSetDef.STR_WEEK[week];
			}
		}

		/// <summary>
		/// tmの文字列を取得する
		/// </summary>
		/// <returns>tmの文字列</returns>
		[IgnoreDataMember] public string GetTimeS {
			get {
				return DataSetDef.STR_TIME[time];
			}
		}

		[IgnoreDataMember] private double[] GetTimeList {
			get {
				// Builds a new array on each call, so callers of GetTime and SetTime cannot change
				// this object through the returned array.
				return new double[]{ week , time };
			}
		}

		/// <summary>
		/// timeを取得する
		/// </summary>
		/// <returns>timeの値</returns>
		public double[] GetTime() {
			return GetTimeList;
		}

		public double[] SetTime( WeekTime wktm ) {
			return SetTime( wktm.week , wktm.time );
		}

		public double[] SetTime( double[] wktm ) {
			return SetTime( (int)wktm[0] , (int)wktm[1] );
		}

		public double[] SetTime( List<int> wktm ) {
			return SetTime( wktm[0] , wktm[1] );
		}

		public double[] SetTime( double wk , double tm ) {
			// The int casts truncate toward zero, so 2.9 becomes 2.
			return SetTime( (int)wk , (int)tm );
		}

		public double[] SetTime( int wk , int tm ) {
			week	= wk;
			time	= tm;
			return GetTimeList;
		}

		/// <summary>
		/// timeをインクリメントする
		/// </summary>
		/// <returns>インクリメントしたtimeの値</returns>
		public double[] IncTime() {
			// At the last time slot, time restarts at MIN_TIME and week advances, wrapping from
			// MAX_WEEK back to MIN_WEEK. Otherwise only time increases.
			if ( time == DataSetDef.MAX_TIME ) {
				time = DataSetDef.MIN_TIME;
				if( week == DataSetDef.MAX_WEEK ){
					week = DataSetDef.MIN_WEEK;
				}else{
					week++;
				}
			} else {
				time++;
			}
			return GetTimeList;
		}

		/// <summary>
		/// このクラスの持つ時間へ、引数の占い内容から係数を求める
		/// </summary>
		/// <returns>占いの係数の値</returns>
		public int GetWeekCoef( List<int> divine ) {
			// Starts from RATE100 and adds DEG_WEEK for each entry scoring -1 and ENH_WEEK for
			// each entry scoring 1, counting duplicates every time. An empty list returns RATE100.
			// For week 2 and entries {2, 3}, the result is RATE100 + ENH_WEEK + DEG_WEEK.
			int rtCoef = DataSetDef.RATE100;
			foreach( int dv in divine ){
				int wkdy = CheckWeekCoef( dv );

				if( wkdy == -1 ){
					rtCoef += DataSetDef.DEG_WEEK;
				} else if ( wkdy == 1 ) {
					rtCoef += DataSetDef.ENH_WEEK;
				}
			}
			return rtCoef;
		}

		public int CheckWeekCoef( int divine ) {
			int rtCoef = 0;
			// An entry of 6 always scores 0. Otherwise an entry equal to week scores 1, and its
			// partner in the pairs 0-1, 2-3 and 4-5 scores -1, so week 4 with entry 5 gives -1.
			// Any other value scores 0.
			if( divine != 6 ) {
				if( ( ( week == 0 ) && ( divine == 0 ) ) 
					||( ( week == 1 ) && ( divine == 1 ) )
					||( ( week == 2 ) && ( divine == 2 ) )
					||( ( week == 3 ) && ( divine == 3 ) )
					||( ( week == 4 ) && ( divine == 4 ) )
					||( ( week == 5 ) && ( divine == 5 ) )
				) 
				{
					rtCoef++;
				}else if( ( ( week == 0 ) && ( divine == 1 ) )
					||( ( week == 1 ) && ( divine == 0 ) ) 
					||( ( week == 2 ) && ( divine == 3 ) )
					||( ( week == 3 ) && ( divine == 2 ) )
					||( ( week == 4 ) && ( divine == 5 ) )
					||( ( week == 5 ) && ( divine == 4 ) )
				)
				{
					rtCoef--;
				}
			}
			return rtCoef;
		}

		public string GetTag(){
			// Uses 5 as the round value in the tag text.
			return GetTag(5);
		}
		public string GetTag(int val){
			return "round value=" + val.ToString() + " week=" + week.ToString() + " time=" + time.ToString();
		}

	} // class

} // namespace DataSet
