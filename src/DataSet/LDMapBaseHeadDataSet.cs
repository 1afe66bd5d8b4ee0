/*
 * Defines map header records and a plain list of them. Each header is a data-contract record whose
 * constructor fills fixed-size default lists. Set copies every field from another header. Override
 * replaces only id, name, enemys and mapEnemys and keeps the rest. Both rebuild mapEnemys as a new
 * list of per-element copies, so the result never shares that list object with the source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// マップ基礎情報データセットリスト
	/// </summary>
	public class LDMapBaseHeadDataSet : List<MapBaseHeadDataSet>
	{
	}


	/// <summary>
	/// マップ基礎情報ヘッダー
	/// </summary>
	[Serializable] // クラス変数をリストア時に初期化しないようにするためのオプション
	[DataContract]
	public class MapBaseHeadDataSet 
	{
		[DataMember]
		public int id;  //IDの形式はXXXXxxあるいはワールド追加時はワールドXXxxXXXX
		[DataMember]
		public string name;
		[DataMember]
		public int difficulty;
		[DataMember]
		public int mode;
		[DataMember]
		public string file;
		[DataMember]
		public string talk;
		[DataMember]
		public string structure;
		[DataMember]
		public List<string> scene;
		[DataMember]
		public List<float> centerpos;
		[DataMember]
		public List<float> limitpos;
		[DataMember]
		public int start;
		[DataMember]
		public int exit;
		/// <summary>
		/// 相対座標エネミーデータ
		/// </summary>
		[DataMember]
		public List<string> enemys;
		/// <summary>
		/// マップ座標エネミーデータ
		/// </summary>
		[DataMember]
		public List<MapEnemyBaseDataSet> mapEnemys;
		/// <summary>
		/// 可能性のあるBGM
		/// </summary>
		[DataMember]
		public List<string> bgm;
		/// <summary>
		/// 敗北条件、引き分け条件指定用
		/// </summary>
		[DataMember]
		public int winCondition;
		/// <summary>
		/// 勝利条件に必要なデータref dictionary
		/// </summary>
		[DataMember]
		public int winData;
		/// <summary>
		/// テスト実装
		/// mobをグループで同時配置する
		/// </summary>
		[DataMember]
		public List<int> groups;
		/// <summary>
		/// 敵エンカウント数
		/// </summary>
		[DataMember]
		public int encount;
		/// <summary>
		/// Constructor
		/// </summary>
		public MapBaseHeadDataSet()
		{
			// When DataContractSerializer reads this type it does not run the constructor, so
			// these defaults apply only to objects built in code.
			id = -1;
			name = "";
			mode = 0;
			difficulty = 0;
			file = "";
			talk = "";
			structure = "";
			// Default sizes are two scene names, two centerpos floats, six limitpos floats, five
			// enemys strings and four bgm strings; Set and Override take the source's lists
			// instead.
			scene = new List<string>(){"",""};
			start = 0;
			exit = 0;
			centerpos = new List<float>() {0,0};
			limitpos = new List<float>() {0,0,0,0,0,0};
			enemys = new List<string>() {"","","","",""};
			mapEnemys = new List<MapEnemyBaseDataSet>();
			bgm = new List<string>() {"","","",""};
			winCondition = 0;
			winData = 0;
			encount = 5;
			groups = ListExtensions.New(6, 1);
		}

		public MapBaseHeadDataSet(MapBaseHeadDataSet d)
		{
			// The default constructor does not run first; every field comes from Set, so d must be
			// fully populated.
			Set(d);
		}

		public void Set(MapBaseHeadDataSet d)
		{
			id = d.id;
			name = d.name;
			mode = d.mode;
			difficulty = d.difficulty;
			file = d.file;
			structure = d.structure;
			talk = d.talk;
			scene = ListExtensions.Copy(d.scene);
			start = d.start;
			exit = d.exit;
			centerpos = ListExtensions.Copy(d.centerpos);
			limitpos = ListExtensions.Copy(d.limitpos);
			enemys = ListExtensions.Copy(d.enemys);
			mapEnemys = new List<MapEnemyBaseDataSet>();
			// A null d.mapEnemys throws here; each element goes through the MapEnemyBaseDataSet
			// copy constructor.
			foreach(MapEnemyBaseDataSet e in d.mapEnemys)
			{
				mapEnemys.Add(new MapEnemyBaseDataSet(e));
			}
			bgm = ListExtensions.Copy(d.bgm);
			winCondition = d.winCondition;
			winData = d.winData;
			encount = d.encount;
			groups = ListExtensions.Copy(d.groups);
		}

		/// <summary>
		/// This is a partial overwrite: file, scene, positions, bgm, win settings, encount, groups
		/// and the other fields keep their current values.
		/// </summary>
		public void Override(MapBaseHeadDataSet d)
		{
			id = d.id;
			name = d.name;
			enemys = ListExtensions.Copy(d.enemys);
			mapEnemys = new List<MapEnemyBaseDataSet>();
			foreach(MapEnemyBaseDataSet e in d.mapEnemys)
			{
				mapEnemys.Add(new MapEnemyBaseDataSet(e));
			}
		}
	}

}
