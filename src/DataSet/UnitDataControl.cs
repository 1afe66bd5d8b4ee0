/*
 * Keeps the character, monster, owned-equipment, dropped-equipment and sold-equipment lists in
 * private DataContract fields. Each list property replaces a null field with an empty list on
 * read. Equipment moves between the lists: AddEquipDrop numbers drops from equipIndex and appends
 * them to equip, ReplaceEquipToUsed removes an item through DelEquip and appends it to used, and
 * ReplaceUsedToEquip moves it back. Division formations in UserDataSet.Save store equipment by its
 * position in equip, so DelEquip shifts those positions when an item leaves. Lookups scan linearly
 * and return the first match or null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	///	<summary>
	///	ユニットデータ管理クラス
	///	キャラクター・モンスター・装備(所持/ドロップ/中古)のリスト
	///	</summary>
	[DataContract]
	public class UnitDataControl : DataSetBase
	{
		/// <summary>キャラクター</summary>
		[DataMember]
		private List<UnitData> _player;
		/// <summary>モンスター(戦闘中の敵)</summary>
		[DataMember]
		private List<UnitData> _monster;
		/// <summary>装備</summary>
		[DataMember]
		private List<UnitData> _equip;
		/// <summary>戦闘でドロップした装備(インベントリ追加前)</summary>
		[DataMember]
		private List<UnitData> _equipDrop;
		/// <summary>中古装備(売却済み)</summary>
		[DataMember]
		private List<UnitData> _used;
		/// <summary>次に作成する装備のインデックス</summary>
		[DataMember]
		private int _equipIndex;

		[IgnoreDataMember]
		public List<UnitData> player
		{
			// Assigns the new list back to the field, so a list left null by deserialization is
			// created once and later adds persist.
			get { return _player = _player ?? new List<UnitData>(); }
			set { _player = value; }
		}
		[IgnoreDataMember]
		public List<UnitData> monster
		{
			get { return _monster = _monster ?? new List<UnitData>(); }
			set { _monster = value; }
		}
		[IgnoreDataMember]
		public List<UnitData> equip
		{
			get { return _equip = _equip ?? new List<UnitData>(); }
			set { _equip = value; }
		}
		[IgnoreDataMember]
		public List<UnitData> equipDrop
		{
			get { return _equipDrop = _equipDrop ?? new List<UnitData>(); }
			set { _equipDrop = value; }
		}
		[IgnoreDataMember]
		public List<UnitData> used
		{
			get { return _used = _used ?? new List<UnitData>(); }
			set { _used = value; }
		}
		[IgnoreDataMember]
		public int equipIndex
		{
			get { return _equipIndex; }
			set { _equipIndex = value; }
		}

		/// <summary>
		/// 部隊の配置位置ごとのユニットリスト
		/// 本拠(0)はキャラクター、それ以外は装備
		/// </summary>
		[IgnoreDataMember]
		public List<List<UnitData>> udcList
		{
			get
			{
				List<List<UnitData>> ret = new List<List<UnitData>>();
				// Each get builds a new outer list, but its entries are the same player and equip
				// list objects, not copies; slot DIVISIONDATACONTROL_UNIT gets player and every
				// other slot gets equip.
				for (int i = 0; i < DIVISIONDATASET_UNITS; i++)
				{
					ret.Add(i == DIVISIONDATACONTROL_UNIT ? player : equip);
				}
				return ret;
			}
		}

		/// <summary>所持品の装備数</summary>
		[IgnoreDataMember]
		public int EQUIPCOUNTBAG { get { return equip.FindAll(a => a.inbox == 0).Count; } }
		/// <summary>倉庫の装備数</summary>
		[IgnoreDataMember]
		public int EQUIPCOUNTSTORAGE { get { return equip.FindAll(a => a.inbox == 1).Count; } }
		/// <summary>中古の装備数</summary>
		[IgnoreDataMember]
		public int EQUIPCOUNTUSED { get { return used.Count; } }

		public UnitDataControl()
		{
			_player = new List<UnitData>();
			_monster = new List<UnitData>();
			_equip = new List<UnitData>();
			_equipDrop = new List<UnitData>();
			_used = new List<UnitData>();
			_equipIndex = 0;
		}

		//-----------------------------------------
		// キャラクター
		//-----------------------------------------
		/// <summary>
		/// インデックスからキャラクターを得る
		/// </summary>
		public UnitData GetPlayer(int unitIndex)
		{
			return player.Find(a => a.index == unitIndex);
		}
		/// <summary>
		/// ユニットIDからキャラクターを得る
		/// </summary>
		public UnitData GetPlayer(string id)
		{
			return player.Find(a => a.unitDatas != null && a.unitDatas.id == id);
		}
		/// <summary>
		/// インデックスからキャラクターを得る
		/// </summary>
		public UnitData GetPlayerDic(int unitIndex)
		{
			return GetPlayer(unitIndex);
		}
		/// <summary>
		/// マスター(LDUnitDataSet)のインデックスからキャラクターを得る
		/// </summary>
		public UnitData GetPlayerBaseIndex(int baseIndex)
		{
			return player.Find(a => a.baseIndex == baseIndex);
		}

		//-----------------------------------------
		// 装備
		//-----------------------------------------
		/// <summary>
		/// 装備インデックスから装備を得る
		/// </summary>
		public UnitData GetEquip(int index)
		{
			return equip.Find(a => a.index == index);
		}
		/// <summary>
		/// ユニークIDから装備を得る
		/// </summary>
		public UnitData GetEquipUid(string uid)
		{
			return equip.Find(a => a.uid == uid);
		}
		/// <summary>
		/// ユニットIDから装備を得る
		/// </summary>
		public UnitData GetEquipId(string id)
		{
			return equip.Find(a => a.unitDatas != null && a.unitDatas.id == id);
		}
		/// <summary>
		/// 装備を削除する
		/// </summary>
		public void DelEquip(int index)
		{
			DelEquip(GetEquip(index));
		}
		/// <summary>
		/// 装備を削除する
		/// </summary>
		public void DelEquip(UnitData ud)
		{
			if (ud != null)
			{
				// The position is read before removal because formation entries after it must be
				// shifted down by one.
				int pos = equip.IndexOf(ud);
				equip.Remove(ud);
				// 部隊の編成は装備を並びの位置で持つので、後ろの装備の位置を詰める
				foreach (List<List<List<int>>> dom in UserDataSet.Save.divisions.divsSet)
				{
					foreach (List<List<int>> page in dom)
					{
						foreach (List<int> dd in page)
						{
							// Slots up to and including DIVISIONDATACONTROL_UNIT are skipped.
							// Example: removing the item at position 2 turns entries 3 and 5 into
							// 2 and 4, while entries 0 to 2 keep their values.
							for (int i = DataSetDef.DIVISIONDATACONTROL_UNIT + 1; i < dd.Count; i++)
							{
								if (dd[i] > pos) dd[i]--;
							}
						}
					}
				}
			}
		}

		//-----------------------------------------
		// ドロップ装備
		//-----------------------------------------
		/// <summary>
		/// ドロップした装備を所持品に加える
		/// </summary>
		public void AddEquipDrop()
		{
			foreach (UnitData ud in equipDrop)
			{
				// Post-increment: with equipIndex 7 and two drops, they get indexes 7 and 8 and
				// equipIndex ends at 9; inbox 0 puts them among the items EQUIPCOUNTBAG counts.
				ud.index = equipIndex++;
				ud.inbox = 0;
				equip.Add(ud);
			}
			// Cleared after the loop, since changing equipDrop inside the foreach would throw.
			ClearEquipDrop();
		}
		/// <summary>
		/// ドロップした装備を捨てる
		/// </summary>
		/// <param name="index">ドロップ装備のインデックス</param>
		public void DelEquipDrop(int index)
		{
			equipDrop.RemoveAll(a => a.index == index);
		}
		/// <summary>
		/// ドロップした装備をクリアする
		/// </summary>
		public void ClearEquipDrop()
		{
			equipDrop.Clear();
		}

		//-----------------------------------------
		// 中古装備
		//-----------------------------------------
		/// <summary>
		/// 装備を売却して中古にする
		/// </summary>
		public void ReplaceEquipToUsed(string uid)
		{
			UnitData ud = GetEquipUid(uid);
			if (ud != null)
			{
				// Goes through DelEquip so formation positions are shifted; the item keeps its
				// index and inbox values while in used.
				DelEquip(ud);
				used.Add(ud);
			}
		}
		/// <summary>
		/// 中古の装備を買い戻す
		/// </summary>
		public void ReplaceUsedToEquip(string uid, int inbox)
		{
			UnitData ud = used.Find(a => a.uid == uid);
			if (ud != null)
			{
				used.Remove(ud);
				// inbox comes from the caller (0 is counted as bag, 1 as storage); the item is
				// appended to the end of equip, so no formation position shifts.
				ud.inbox = inbox;
				equip.Add(ud);
			}
		}
		/// <summary>
		/// 中古の装備を全て削除する
		/// </summary>
		public void DelUsed()
		{
			used.Clear();
		}
	}
}
