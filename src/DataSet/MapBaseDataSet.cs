using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Unity.Mathematics;
using UnityEngine;

namespace DataSet
{

	/// <summary>
	/// マップ基礎情報データセット
	/// エディタに登録する情報をまとめるクラスか
	/// </summary>
	[Serializable] // クラス変数をリストア時に初期化しないようにするためのオプション
	[DataContract]
	public class MapBaseDataSet 
	{

		/// <summary>
		/// 通し番号
		/// </summary>
		[DataMember]
		public int id;
		/// <summary>
		/// ハッシュキー文字列
		/// </summary>
		[DataMember]
		public string ids;
		/// <summary>
		/// マップ名
		/// </summary>
		[DataMember]
		public string name;
		/// <summary>
		/// マップ座標X
		/// </summary>
		[DataMember]
		public float posX;
		/// <summary>
		/// マップ座標Y
		/// </summary>
		[DataMember]
		public float posY;
		/// <summary>
		/// マップ座標Z
		/// </summary>
		[DataMember]
		public float posZ;
		/// <summary>
		/// マップ回転X
		/// </summary>
		[DataMember]
		public float rotX;
		/// <summary>
		/// マップ回転Y
		/// </summary>
		[DataMember]
		public float rotY;
		/// <summary>
		/// マップ回転Z
		/// </summary>
		[DataMember]
		public float rotZ;
		/// <summary>
		/// マップ回転Y KEEP
		/// </summary>
		[DataMember]
		public int rot;
		/// <summary>
		/// フロア
		/// </summary>
		[DataMember]
		public int floor;
		/// <summary>
		/// マップ論理位置X,Y キーマトリクス
		/// </summary>
		[DataMember]
		public List<int> matrixpos;
		/// <summary>
		/// エネミー配置キーデータセットリストID
		/// </summary>
		[DataMember]
		public int enemys;	
		/// <summary>
		/// マップ接続マップ, インデックスは左回り
		/// </summary>
		[DataMember]
		public List<int> link;
		/// <summary>
		/// マップ接続マップ専用時間,0で属性無視にしない
		/// </summary>
		[DataMember]
		public List<int> linke;
		/// <summary>
		/// マップ接続マップ場所専用,USEBITマスク
		/// </summary>
		[DataMember]
		public List<int> linkm;
		/// <summary>
		/// イベント属性
		/// </summary>
		[DataMember]
		public List<string> flags;
		/// <summary>
		/// 表層有効
		/// </summary>
		[DataMember]
		public bool head;
		/// <summary>
		/// 地理参照マップ, x:地形,画像 y:建築物
		/// </summary>
		[DataMember]
		public List<int> geograph;
		/// <summary>
		/// 建築物
		/// </summary>
		[DataMember]
		public int structure;
		/// <summary>
		/// 国領有
		/// </summary>
		[DataMember]
		public int country;
		/// <summary>
		/// 縄張り領有
		/// </summary>
		[DataMember]
		public int dominion;
		/// <summary>
		/// 素材データ0:採集ID,1:最低採集数,2:エネ枯渇フラグ,3:エネ枯渇数
		/// </summary>
		[DataMember]
		public List<int> material;
		/// <summary>
		/// 特別な編成条件 0:兵科 1:人数　2:ベース1.ベース2
		/// </summary>
		[DataMember]
		public List<string> corps;
		/// <summary>
		/// 出現条件
		/// </summary>
		[DataMember]
		public int condition;	// 0以外この値から正の範囲で条件を指定
		/// <summary>
		/// ヘルプ、辞書、色々メモ項目
		/// </summary>
		[DataMember]
		public string memo;
		/// <summary>
		/// 管理者権限ビット
		/// </summary>
		[DataMember]
		public int admin;
		/// <summary>
		/// 攻略難度
		/// </summary>
		[DataMember]
		public int difficulty;
		/// <summary>
		/// オプションめも
		/// </summary>
		[DataMember]
		public string option;
		/// <summary>
		/// ここだけ追加
		/// </summary>
		[DataMember]
		public string code;
		/// <summary>
		/// link等の位置情報を上書きする
		/// </summary>
		[DataMember]
		public bool overposition;
		/// <summary>
		/// Linkだけ上書きする
		/// </summary>
		[DataMember]
		public bool overlink;

		// idから求めたフロア(Z)
		public int idfloor	{ get { return GetId2Value(id).z;}}
		/// <summary>
		/// Constructor
		/// </summary>
		public MapBaseDataSet()
		{
			// posY's default comes from sy, while the other coordinates use literal zeros.
			const float sy = 0;
			// ids is not assigned here and stays null until Set or deserialization fills it.
			// difficulty is also left at 0.
			id = -1;
			name = "";
			posX = 0;
			posY = sy;
			posZ = 0;
			rotX = 0;
			rotY = 0;
			rotZ = 0;
			rot = 0;
			floor = 0;
			matrixpos = ListExtensions.New(2, 0); 
			// -1 marks "none" for enemys, link, structure, country and dominion, while the other
			// ints start at 0.
			enemys = -1;
			// link, linkm and linke start as six parallel slots. link starts at -1 where the other
			// two start at 0.
			link = ListExtensions.New(6, -1);
			linkm = ListExtensions.New(6, 0);
			linke = ListExtensions.New(6, 0);
			flags = new List<string>();
			head = false;
			geograph = ListExtensions.New(2, 0);
			structure = -1;
			country = -1;
			dominion = -1;
			material = ListExtensions.New(4, 0);
			corps = ListExtensions.New(3, "");
			condition = 0;
			memo = "";
			admin = 0;
			option = "";
			code = "";
			overposition = false;
			overlink = false;
		}

		/// <summary>
		/// Only Set runs, so constructor defaults are skipped and ids comes from d as well.
		/// </summary>
		public MapBaseDataSet(MapBaseDataSet d)
		{
			Set(d);
		}

		public void Set(MapBaseDataSet d)
		{
			id = d.id;
			ids = d.ids;
			name = d.name;
			posX = d.posX;
			posY = d.posY;
			posZ = d.posZ;
			rotX = d.rotX;
			rotY = d.rotY;
			rotZ = d.rotZ;
			rot = d.rot;
			floor = d.floor;
			matrixpos = ListExtensions.Copy(d.matrixpos);
			enemys = d.enemys;
			link = ListExtensions.Copy(d.link);
			linkm = ListExtensions.Copy(d.linkm);
			linke = ListExtensions.Copy(d.linke);
			flags = ListExtensions.Copy(d.flags);
			head = d.head;
			geograph = ListExtensions.Copy(d.geograph);
			structure = d.structure;
			country = d.country;
			dominion = d.dominion;
			material = ListExtensions.Copy(d.material);
			corps = ListExtensions.Copy(d.corps);
			condition = d.condition;
			memo = d.memo;
			admin = d.admin;
			difficulty = d.difficulty;
			option = d.option;
			code = d.code;
			overposition = d.overposition;
			overlink = d.overlink;
		}
		/// <summary>
		/// 位置情報を上書きする
		/// </summary>
		/// <param name="d">D.</param>
		public void OverridePos(MapBaseDataSet d)
		{
			name = d.name;
			posX = d.posX;
			posY = d.posY;
			posZ = d.posZ;
			rotX = d.rotX;
			rotY = d.rotY;
			rotZ = d.rotZ;
			rot = d.rot;
			floor = d.floor;
			matrixpos = ListExtensions.Copy(d.matrixpos);
			enemys = d.enemys;
			geograph = ListExtensions.Copy(d.geograph);
			structure = d.structure;
			admin = d.admin;
		}

		/// <summary>
		/// Replaces only the three link lists and leaves position data untouched. OverridePos is
		/// the position counterpart.
		/// </summary>
		public void OverrideLink(MapBaseDataSet d)
		{
			link = ListExtensions.Copy(d.link);
			linkm = ListExtensions.Copy(d.linkm);
			linke = ListExtensions.Copy(d.linke);
		}

		public Vector3 GetPosition()
		{
			return new Vector3(posX,posY,posZ);
		}

		public void SetPosition(Vector3 v)
		{
			posX = v.x;
			posY = v.y;
			posZ = v.z;
		}

		/// <summary>
		/// Built from rotX/rotY/rotZ only. The integer rot is never read or written by the rotation
		/// accessors.
		/// </summary>
		public Vector3 GetRotation()
		{
			return new Vector3(rotX,rotY,rotZ);
		}

		public void SetRotation(Vector3 v)
		{
			rotX = v.x;
			rotY = v.y;
			rotZ = v.z;
		}

		/// <summary>
		/// Inverse of GetValue2Id. For example, id 501203 gives z=50-50=0, a=1203, x=12, y=3.
		/// Integer division truncates toward zero, so the default id -1 decodes as x=0, y=-1,
		/// z=-50.
		/// </summary>
		static public int3 GetId2Value(int id)
		{
			int z = id/10000-50;
			int a = id%10000;
			int x = a/100;
			int y = a%100;
			return new int3(x,y,z);
		}

		/// <summary>
		/// Packs as (f+50)*10000 + w*100 + h. For example, w=12, h=3, f=0 gives 501203. w and h
		/// must stay within 0..99 or they spill into the neighbouring field and do not decode back.
		/// </summary>
		static public int GetValue2Id(int w,int h,int f)
		{
			int z = (f+50)*10000;
			int a = w*100+h;
			return z + a;
		}
	}
}
