/*
 * Turns three kinds of saved or catalog data into one row type, ItemsData: owned equipment
 * (UnitData), owned plain items (ItemData) and shop catalog equipment (UnitDataSet), each through
 * its own GetData overload. The list builders gather entries from the user's save or the catalog
 * and convert them one by one. Only then do they run GetItemDataAddItems over the finished list,
 * which links each row's recipe materials, rank cost item and socket stones to other rows of the
 * same list by id. Other methods filter and sort those lists, move or remove the saved object
 * behind a row by uid, buy and sell against resource[0], open items whose recipe conditions are
 * met, and hand division and item-count work to other function sets. A row's category is its
 * position in equipTypeNames, which the constructor fills.
 */
using BattleSystem.GEARSofDRAGOON3;
using CoreSystem;
using DataSet;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using UnityEngine;

namespace FunctionSets
{
    /// <summary>
    /// Keeps no inventory of its own: rows are built from, and changes written to, the inherited
    /// _user save data or UserDataSet.Save directly.
    /// </summary>
    public class ItemsJunctionFunction : ItemsJunction
    {
        /// <summary>
        /// Nine category names in a fixed order. Positions 0–5 hold equipment categories 1–6 of
        /// STR_UNITDATASET_CATEGORY_EQUIP, and positions 6, 7, 8 hold item flags 4, 1, 3. This is
        /// why GetData(ItemData) maps flags 4, 1, 3 to categories 6, 7, 8, and why
        /// GetItemDataListFilter treats 6–8 as non-equipment.
        /// </summary>
        private List<string> equipTypeNames;
        /// <summary>
        /// Replaced with a new StatusJunctionFunction by several methods; RemoveAllDiv calls it to
        /// clear characters from division sets.
        /// </summary>
        private StatusJunctionFunction sjf;

        public static ItemsJunctionFunction Instance
        {
            get
            {
                // Each read builds a fresh object, so two reads never share sjf or any other
                // instance state.
                return new ItemsJunctionFunction();
            }
        }

        public ItemsJunctionFunction()
        {
            equipTypeNames = new List<string>();
            equipTypeNames.Add(DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[1]);
            equipTypeNames.Add(DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[2]);
            equipTypeNames.Add(DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[3]);
            equipTypeNames.Add(DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[4]);
            equipTypeNames.Add(DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[5]);
            equipTypeNames.Add(DataSetDef.STR_UNITDATASET_CATEGORY_EQUIP[6]);
            equipTypeNames.Add(DataSetDef.STR_ITEMDATASET_FLAGS[4]);
            equipTypeNames.Add(DataSetDef.STR_ITEMDATASET_FLAGS[1]);
            equipTypeNames.Add(DataSetDef.STR_ITEMDATASET_FLAGS[3]);
        }

        /* ------------------------------------------------ アイテムデータリストの取得 -- */
        public override ItemsList GetItemDataList(FindType fd)
        {
            // Returns an empty list whatever fd is.
            ItemsList ret = new ItemsList();
            return ret;
        }


        public int[] GetItemCount(int n)
        {
            // ret[0] is how many saved equipment pieces have inbox n, and ret[1] is that box's
            // capacity: 0 is the bag, 1 storage, 2 a box with a fixed limit of 999. Only
            // unitData.equip is counted, not itemData. Any other n leaves both entries 0.
            int[] ret = new int[2];
            switch (n)
            {
                case 0:
                    ret[0] = UserDataSet.Save.unitData.equip.Count(a => a.inbox == 0);
                    ret[1] = DataSetDef.MAX_ITEMS_BAG;
                    break;
                case 1:
                    ret[0] = UserDataSet.Save.unitData.equip.Count(a => a.inbox == 1);
                    ret[1] = DataSetDef.MAX_ITEMS_STORAGE;
                    break;
                case 2:
                    ret[0] = UserDataSet.Save.unitData.equip.Count(a => a.inbox == 2);
                    ret[1] = 999;
                    break;
            }
            return ret;
        }
        /* ------------------------------ 装備アイテムの所持リストを取得(インベントリ) -- */
        public ItemsList GetItemDataListAll()
        {
            ItemsList ret = new ItemsList();

            sjf = new StatusJunctionFunction();

            // Equipment rows come first and get listidx 0 to data.Count − 1.
            List<UnitData> data = _user.unitData.equip;

            for (int i = 0; i < data.Count; i++)
            {
                ItemsData cell = GetData(data[i], i, null);
                ret.Add(cell);
            }
            // Then plain items of flags 4, 1, 3 or 5 with a data index above 43. Their listidx
            // continues after the equipment, so 3 equipment pieces and 2 such items give listidx
            // 0, 1, 2, 3, 4. Flag 5 has no case in GetData's category switch, so those rows keep
            // whatever category a new ItemsData starts with.
            List<ItemData> datamat =
                _user.itemData.FindAll(a => ((a.datas.flags == 4 || a.datas.flags == 1 || a.datas.flags == 3 || a.datas.flags == 5) && a.datas.index > 43));

            for (int i = 0; i < datamat.Count; i++)
            {
                ItemsData cell = GetData(datamat[i], i + data.Count, null);
                ret.Add(cell);
            }

            // Linking runs only after every row exists, because GetItemDataAddItems finds
            // materials, the cost item and socket contents by searching this same list. Linking
            // inside the first loops would miss rows not yet added.
            for (int i = 0; i < ret.Count; i++)
            {
                GetItemDataAddItems(ret, ret[i]);
            }
            return ret;
        }
        /* ------------------------------------ ショップで売っているアイテムの所持リストを取得(インベントリ) -- */
        public ItemsList GetItemDataListShopAll()
        {
            ItemsList ret = new ItemsList();

            // Shop equipment is catalog entries marked buy, with an index above 29 and a rarity
            // not above guild[0]. For example, guild[0] = 4 offers rarities up to 4.
            List<UnitDataSet> UnitSet = LDDataSetBase<LDUnitDataSet, UnitDataSet>.Instance.FindAll(a => (a.rarity <= _user.gameData.guild[0] && a.buy && a.index > 29));

            for (int i = 0; i < UnitSet.Count; i++)
            {
                ItemsData cell = GetData(UnitSet[i], i);
                ret.Add(cell);
            }

            // Shop items are flag 4 only, under the same rarity limit and with an index above 43.
            // Their listidx restarts at 0 rather than continuing after the equipment rows.
            List<ItemData> datamat =
                _user.itemData.FindAll(a => (a.datas.flags == 4 && a.datas.rare <= _user.gameData.guild[0] && a.datas.buy && a.datas.index > 43));
            for (int i = 0; i < datamat.Count; i++)
            {
                ItemsData cell = GetData(datamat[i], i);
                ret.Add(cell);
            }

            for (int i = 0; i < ret.Count; i++)
            {
                GetItemDataAddItems(ret, ret[i]);
            }

            // OrderBy is a stable sort, so rows of equal rank keep equipment before items and keep
            // their catalog order.
            return new ItemsList(ret.OrderBy(a => a.rank).ToList());
        }
        /* ------------------------------ すでに装備で使われているアイテムの所持リストを取得(ソケットセレクト) -- */
        public ItemsList GetItemDataListUsedAll()
        {
            ItemsList ret = new ItemsList();

            sjf = new StatusJunctionFunction();

            // Only equipment already in unitData.used, with no plain items added. Materials, cost
            // items and sockets can therefore only link to rows of this equipment-only list.
            List<UnitData> data = _user.unitData.used;

            for (int i = 0; i < data.Count; i++)
            {
                ItemsData cell = GetData(data[i], i, null);
                ret.Add(cell);
            }
            for (int i = 0; i < ret.Count; i++)
            {
                GetItemDataAddItems(ret, ret[i]);
            }

            return ret;
        }
        /* ------------------------------ すでに装備で使われているアイテムの所持リストを取得(装備仕分予約で使われたマテリアルリスト) -- */
        public ItemsList GetItemDataListStoneAll()
        {
            ItemsList ret = new ItemsList();
            // Flag 3 rows only; GetData takes their number, comment and mid from the magic-stone
            // data rather than from the item.
            List<ItemData> datamat = _user.itemData.FindAll(a => a.datas.flags == 3);

            for (int i = 0; i < datamat.Count; i++)
            {
                ItemsData cell = GetData(datamat[i], i);
                ret.Add(cell);
            }

            for (int i = 0; i < ret.Count; i++)
            {
                GetItemDataAddItems(ret, ret[i]);
            }
            return ret;
        }
        /* ------------------------------------------ 全アイテムを返す -- */
        public ItemsList GetItemDataListItemAll()
        {
            ItemsList ret = new ItemsList();

            sjf = new StatusJunctionFunction();

            // Unlike GetItemDataListAll, this filters on open instead of on index, yet GetData
            // still reports every flag 3 row as not open.
            List<ItemData> datamat =
                _user.itemData.FindAll(a => ((a.datas.flags == 4 || a.datas.flags == 1 || a.datas.flags == 3 || a.datas.flags == 5) && a.datas.open));
            for (int i = 0; i < datamat.Count; i++)
            {
                ItemsData cell = GetData(datamat[i], i);
                ret.Add(cell);
            }

            for (int i = 0; i < ret.Count; i++)
            {
                GetItemDataAddItems(ret, ret[i]);
            }

            return ret;
        }
        /* ------------------------------------------ リストから適格なアイテムを抜き出す -- */
        public ItemsList GetItemDataListFilter(ItemsList dat, int fd, string id)
        {
            ItemsList ret = new ItemsList();

            for (int i = 0; i < dat.Count; i++)
            {
                ItemsData datd = dat[i];
                ItemsData cell = null;

                // fd 0 means no category filter. With an empty id, every row passes, items
                // included. With any other id, only equipment categories 0–5 pass: all of them for
                // "allequip", otherwise those whose permission contains id.
                if (fd == 0)
                {
                    if (id != "")
                    {
                        if (datd.category >= 0 && datd.category <= 5)
                        {
                            if (id == "allequip")
                            {
                                cell = datd;
                            }
                            else
                            {
                                if (datd.permission.Contains(id))
                                {
                                    cell = datd;
                                }
                            }
                        }
                    }
                    else
                    {
                        cell = datd;
                    }
                }
                else
                {
                    // fd above 0 selects category fd − 1: fd 7 keeps category 6 (flag 4 items),
                    // and fd 1 keeps category 0. Item categories 6–8 ignore id, while equipment
                    // categories go through the same allequip/permission check as above.
                    if (datd.category == fd - 1)
                    {
                        if (datd.category == 6 || datd.category == 7 || datd.category == 8)
                        {
                            cell = datd;
                        }
                        else
                        {
                            if (id == "allequip")
                            {
                                cell = datd;
                            }
                            else
                            {
                                if (datd.permission.Contains(id))
                                {
                                    cell = datd;
                                }
                            }
                        }
                    }
                }

                if (cell != null)
                {
                    ret.Add(cell);
                }
            }

            return ret;
        }

        /* ------------------------------ 新アイテムの変換 -- */
        public ItemsData GetData(ItemData im, int ix, UnitData ch = null)
        {
            // Returns null when im is null. Otherwise it fills a row with subcategory 1, which
            // RemoveItem and MoveItem read to choose the itemData list.
            ItemsData ret = null;

            if (im != null)
            {
                ret = new ItemsData();

                ret.listidx = ix;
                ret.index = im.baseIndex;
                ret.id = im.datas.id;
                ret.uid = im.uid;
                ret.name = im.name;
                ret.image = im.datas.image;
                ret.flags = im.datas.flags;
                // Flag 3 items are magic stones: number comes from entry 1 of the stone data's
                // number array, open is forced false, and mid gets the stone's name, which
                // MagicaInstall later collects from filled sockets.
                if (im.datas.flags == 3)
                {
                    MStoneData am = UserDataSet.Save.mstoneData.GetMStoneData(im.datas.id, 0);
                    ret.number = am.number[1];
                    ret.comment = am.datas.comment;
                    ret.open = false;
                    ret.mid = am.datas.name;
                }
                else
                {
                    ret.number = im.number;
                    ret.comment = im.datas.comment;
                    ret.open = im.open;
                }
                ret.rank = im.datas.rare;
                ret.streng = 0;
                ret.price = im.datas.price;
                // A quarter of the price, rounded down; a price of 130 gives 32.
                ret.saleprice = Mathf.FloorToInt(im.datas.price / 4);
                ret.sale = im.datas.sale;
                ret.limit = im.datas.limit;
                ret.enchant = 0;
                ret.parent = -1;

                ret.cost = new int[4];

                // Cleared first, so a row's materials come only from the recipe whose id equals
                // the item id.
                ret.materials.Clear();
                RecipeDataSet recipe = LDDataSetBase<LDRecipeDataSet, RecipeDataSet>.Instance.Find(a => a.id == im.datas.id);
                if (recipe != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // Up to three materials, skipping slots with an empty id; each carries the
                        // recipe's first resource value. The material rows themselves are linked
                        // later by GetItemDataAddItems.
                        if (!string.IsNullOrEmpty(recipe.material[i].id)) ret.materials.Add(new ItemsData.MaterialDatas(recipe.material[i].id, recipe.material[i].cost, recipe.resource[0]));
                    }
                }


                // Only flags 4, 1 and 3 get a category (6, 7, 8, matching equipTypeNames); any
                // other flag leaves category as it was.
                switch (im.datas.flags)
                {
                    case 4: ret.category = 6; break;
                    case 1: ret.category = 7; break;
                    case 3: ret.category = 8; break;
                }
                ret.subcategory = 1;
                ret.useing = im.datas.useing;
                ret.permission = "";
                // Plain items carry no stats, so every stat's now value is zeroed.
                ret.hp.now = 0;
                ret.mp.now = 0;
                ret.pow.now = 0;
                ret.def.now = 0;
                ret.spd.now = 0;
                ret.tec.now = 0;
                ret.mnd.now = 0;
                ret.she.now = 0;
                ret.inbox = im.inbox;
            }

            return ret;
        }

        /* ------------------------------ 新アイテムの変換 -- */
        public ItemsData GetData(UnitData im, int ix, UnitData ch = null)
        {
            ItemsData ret = null;

            if (im != null)
            {
                // Hex RGB of the equipment's color, placed in the rich-text color tag of the name.
                string col = ColorUtility.ToHtmlStringRGB(EffectData.GetEquipmentColorCode(im));

                ret = new ItemsData();

                ret.listidx = ix;
                ret.index = im.baseIndex;
                ret.id = im.unitDatas.id;
                ret.uid = im.uid;
                // With prefix 3, the name becomes <color=#hex> followed by suffix and unique
                // joined, then " +3", then </color>; prefix 0 drops the plus part. Every equipment
                // name starts with this tag, so sorting by name in GetSort orders equipment by
                // color code first.
                if (im.prefix != 0)
                {
                    ret.name = string.Format("<color=#{0}>{1}{2} +{3}</color>", col, im.suffix, im.unique, im.prefix);
                }
                else
                {
                    ret.name = string.Format("<color=#{0}>{1}{2}</color>", col, im.suffix, im.unique);
                }
                ret.open = true;
                ret.image = im.unitDatas.image;
                ret.flags = 0;
                ret.number = 1;
                ret.count = 1;
                ret.rank = im.unitDatas.rarity;
                ret.streng = 0;
                ret.price = im.price;
                ret.saleprice = Mathf.FloorToInt(im.price / 4);
                ret.sale = im.unitDatas.used;
                ret.prefix = im.prefix;
                ret.enchant = im.enchant;
                ret.parent = im.parent;

                // dpassive shows the first two passives as the name plus power / 10 with at most
                // one decimal: power 125 gives "12.5", and power 120 gives "12".
                for (int i = 0; i < 2; i++)
                {
                    if (im.unitDatas.passive[i] != null && im.unitDatas.passive[i].name != "")
                    {
                        ret.dpassive[i] = im.unitDatas.passive[i].name + " " + (im.unitDatas.passive[i].power / 10f).ToString("0.#");
                    }
                }
                // Display text for the stone type, looked up in the scene_unit resources under
                // "stype_" plus the type value.
                ret.stoneType = TextResource.Get("scene_unit", "stype_" + im.unitDatas.stoneType, false);

                ret.cost = new int[4];

                // The recipe is found by the unit data's recipe field, not by its id, and unlike
                // the item overload, materials is not cleared first.
                RecipeDataSet recipe = LDDataSetBase<LDRecipeDataSet, RecipeDataSet>.Instance.Find(a => a.id == im.unitDatas.recipe);
                if (recipe != null)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (!string.IsNullOrEmpty(recipe.material[i].id)) ret.materials.Add(new ItemsData.MaterialDatas(recipe.material[i].id, recipe.material[i].cost, recipe.resource[0]));
                    }
                }

                ret.comment = im.unitDatas.comment;
                // Position of the category name in equipTypeNames: 0–5 for the six equipment
                // categories, or −1 when the name is not in the list.
                ret.category = equipTypeNames.FindIndex(a => a == im.unitDatas.category);
                ret.subcategory = 0;
                ret.permission = im.unitDatas.permission;
                // One entry per socket slot. socketInfo ids found in STR_MSTONE_RANGE_ID are
                // replaced by their mapped value, others are kept as they are, and an empty slot
                // becomes an empty string.
                for (int i = 0; i < im.socket; i++)
                {
                    string ss = "";

                    if (!string.IsNullOrEmpty(im.socketInfo[i]))
                    {
                        if (ExtraConstants.STR_MSTONE_RANGE_ID.ContainsKey(im.socketInfo[i]))
                        {
                            ss = ExtraConstants.STR_MSTONE_RANGE_ID[im.socketInfo[i]];
                        }
                        else
                        {
                            ss = im.socketInfo[i];
                        }
                    }
                    ret.socket.Add(ss);
                    // socketz grows in step with socket, one null per slot, so GetItemDataAddItems
                    // and GetItemDataAddItemsEquip can assign socketz[i] by the same index.
                    ret.socketz.Add(null);
                }
                ret.sockets = im.socket;

                List<SkillData> ps = im.unitDatas.passive;

                // Always eight passive rows, so unitDatas.passive must hold at least eight
                // entries; an empty name gives a row with no name text.
                for (int i = 0; i < 8; i++)
                {
                    StatusSkillData ff = new StatusSkillData();
                    if (ps[i].name != "")
                    {
                        ff.name = ps[i].name + " " + (ps[i].power / 10f).ToString("0.#");
                    }
                    ret.passives.Add(ff);
                }

                // Skills from the installed magic stones, as many as CreatSkillDataMStone returns,
                // formatted the same way as the passives.
                ps = FunctionDataSet.Instance.skillsControlF.CreatSkillDataMStone(im);
                for (int i = 0; i < ps.Count; i++)
                {
                    StatusSkillData ff = new StatusSkillData();
                    if (ps[i].name != "")
                    {
                        ff.name = ps[i].name + " " + (ps[i].power / 10f).ToString("0.#");
                    }
                    ret.passiveSkills.Add(ff);
                }

                // Shown stats are the base stats plus the unit's added status.
                ret.hp.now = im.unitDatas.basic.hp + im.addStatus.hp;
                ret.mp.now = im.unitDatas.basic.mp + im.addStatus.mp;
                ret.pow.now = im.unitDatas.basic.pow + im.addStatus.pow;
                ret.def.now = im.unitDatas.basic.def + im.addStatus.def;
                ret.spd.now = im.unitDatas.basic.spd + im.addStatus.spd;
                ret.tec.now = im.unitDatas.basic.tec + im.addStatus.tec;
                ret.mnd.now = im.unitDatas.basic.mnd + im.addStatus.mnd;
                ret.she.now = im.unitDatas.basic.she + im.addStatus.she;
                ret.inbox = im.inbox;
            }

            return ret;
        }

        /* ------------------------------ ショップで売っているアイテムの変換 -- */
        public ItemsData GetData(UnitDataSet im, int ix)
        {
            ItemsData ret = null;

            if (im != null)
            {
                ret = new ItemsData();

                ret.listidx = ix;
                ret.index = im.index;
                ret.id = im.id;
                // A new Guid on every call, so the same catalog entry gets a different uid each
                // time a list is built, and it matches no saved equipment.
                ret.uid = Guid.NewGuid().ToString();
                ret.name = im.name;
                ret.open = true;
                ret.image = im.image;
                ret.flags = 0;
                ret.number = 1;
                ret.rank = im.rarity;
                ret.streng = 0;
                ret.price = im.price;
                ret.saleprice = Mathf.FloorToInt(im.price / 4);
                ret.enchant = 1;

                ret.comment = im.comment;
                ret.category = equipTypeNames.FindIndex(a => a == im.category);
                ret.subcategory = 0;
                ret.permission = im.permission;

                // Copies eight passive names without power values, so passive must have at least
                // eight entries.
                List<SkillData> ps = im.passive;

                for (int i = 0; i < 8; i++)
                {
                    StatusSkillData d = new StatusSkillData();
                    d.name = ps[i].name;
                    ret.passives.Add(d);
                }

                ret.hp.now = im.basic.hp;
                ret.mp.now = im.basic.mp;
                ret.pow.now = im.basic.pow;
                ret.def.now = im.basic.def;
                ret.spd.now = im.basic.spd;
                ret.tec.now = im.basic.tec;
                ret.mnd.now = im.basic.mnd;
                ret.she.now = im.basic.she;

                // Box 2, the one GetItemCount reports with a capacity of 999.
                ret.inbox = 2;
            }

            return ret;
        }

        /* ------------------------------ レシピの材料を追加する -- */
        public void GetItemDataAddItems(List<ItemsData> lst, ItemsData ret)
        {
            // Each material's materialz becomes the first row of lst with that id, or null when
            // lst has none, so a row outside lst is never linked.
            foreach (var rd in ret.materials)
            {
                rd.materialz = lst.Find(a => a.id == rd.material);
            }

            // Id of the cost item for this rank: "it00" plus 46 + rank written with at least two
            // digits, so rank 3 gives "it0049".
            string ids = string.Format("it00{0:00}", 46 + ret.rank);
            ret.addcostz = lst.Find(a => a.id == ids);
            // socketz must be at least as long as socket, which GetData(UnitData) guarantees by
            // growing them together. An empty socket id leaves its socketz entry untouched.
            for (int i = 0; i < ret.socket.Count; i++)
            {
                if (!string.IsNullOrEmpty(ret.socket[i]))
                {
                    ret.socketz[i] = lst.Find(a => a.id == ret.socket[i]);
                }
            }
        }

        /* ------------------------------ レシピの材料を追加する -- */
        public void GetItemDataAddItems(List<ItemsData> lst, StatusData ret)
        {
            // Links every non-null equipped row of a StatusData against lst.
            for (int i = 0; i < ret.equipunit.Count; i++)
            {
                if (ret.equipunit[i] != null)
                {
                    GetItemDataAddItems(lst, ret.equipunit[i]);
                }
            }
        }

        /* ------------------------------ レシピの材料を追加する -- */
        public ItemsData GetItemDataAddItemsEquip(UnitData ud)
        {
            ItemsData ret = null;

            if (ud != null)
            {
                // One equipment row with listidx 0, whose sockets are filled from owned itemData
                // by matching datas.id to the socket id. A socket with no matching item stays
                // null, because GetData(ItemData) returns null for null. Materials and the cost
                // item are not linked here.
                ret = GetData(ud, 0);
                for (int i = 0; i < ret.socket.Count; i++)
                {
                    if (!string.IsNullOrEmpty(ret.socket[i]))
                    {
                        ItemData id = _user.itemData.Find(a => a.datas.id == ret.socket[i]);
                        ret.socketz[i] = GetData(id, 0);
                    }
                }
            }

            return ret;
        }


        /* ------------------------ （IDを使った）一致するアイテムのデータを取得 -- */
        public override ItemsData GetItemDataFind(string id)
        {
            ItemsData ret = new ItemsData();

            return ret;
        }

        public override ItemsData GetItemDataFind(int index)
        {
            // Returns null for every index.
            ItemsData ret = null;

            return ret;
        }

        /* ----------------------------- 装備アイテム或いは職が一致する装備可能なアイテム -- */
        public override ItemsList GetItemDataChar(string id)
        {
            ItemsList ret = new ItemsList();

            return ret;
        }

        /// <summary>
        /// Collects equipment whose job equals id, plus every plain item of flags 4, 1, 3 or 5,
        /// with no open or index filter on the items.
        /// </summary>
        public ItemsList GetItemDataJob(int id)
        {
            ItemsList ret = new ItemsList();

            sjf = new StatusJunctionFunction();

            List<UnitData> data = _user.unitData.equip;

            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].unitDatas.job == id)
                {
                    // listidx is the position in the full equip list, so it can skip numbers:
                    // matches at positions 0 and 2 get 0 and 2, and items start at data.Count.
                    ItemsData cell = GetData(data[i], i);
                    ret.Add(cell);
                }
            }
            List<ItemData> datamat =
                _user.itemData.FindAll(a => a.datas.flags == 4 || a.datas.flags == 1 || a.datas.flags == 3 || a.datas.flags == 5);
            for (int i = 0; i < datamat.Count; i++)
            {
                ItemsData cell = GetData(datamat[i], i + data.Count);
                ret.Add(cell);
            }

            for (int i = 0; i < ret.Count; i++)
            {
                GetItemDataAddItems(ret, ret[i]);
            }

            // Logs the catalog size, the owned item count and the result size.
            Debug.Log("itemDataSet= " + LDDataSetBase<LDItemDataSet, ItemDataSet>.Instance.Count.ToString());
            Debug.Log("itemData= " + UserDataSet.Save.itemData.Count.ToString());
            Debug.Log("ret= " + ret.Count.ToString());

            return ret;
        }

        /* ----------------------------- ここからアイテム生成 -- */
        public void OnItemCreate(ItemsData ims, int cn)
        {
        }

        /* ------------------ アイテムの生成（上記インスタンスの生成のあとに呼び出してね） -- */
        public void CreateItem(int im)
        {
            // Appends one new ItemData, built from im, to the saved item list.
            ItemData id = new ItemData(im);
            _user.itemData.Add(id);
        }

        public void RemoveItem(string u)
        {
            // The first item with uid u is passed on to the ItemData overload; when none matches,
            // null is passed.
            ItemData im = _user.itemData.Find(a => a.uid == u);
            RemoveItem(im);
        }

        public void RemoveItem(ItemData ims)
        {
            _user.itemData.Remove(ims);
        }

        public void RemoveItem(ItemsData ims)
        {
            // subcategory chooses the source: 0 is equipment removed through DelEquip, 1 is a
            // plain item removed from itemData, and any other value removes nothing.
            switch (ims.subcategory)
            {
                case 0:
                    UnitData ud = _user.unitData.equip.Find(a => a.uid == ims.uid);
                    _user.unitData.DelEquip(ud);
                    break;
                case 1:
                    ItemData id = _user.itemData.Find(a => a.uid == ims.uid);
                    _user.itemData.Remove(id);
                    break;
            }
        }

        public void MoveItem(ItemsData ims, int m)
        {
            // Moves a row to box m (0 bag, 1 storage, 2 the box GetItemCount limits to 999) by
            // setting inbox on the saved object found by uid. For equipment, a uid with no match
            // makes Find return null, and setting inbox then throws a NullReferenceException.
            Debug.Log("MoveItem.im.uid " + ims.name);

            switch (ims.subcategory)
            {
                case 0:
                    UnitData ud = _user.unitData.equip.Find(a => a.uid == ims.uid);
                    ud.inbox = m;
                    break;
                case 1:
                    ItemData id = _user.itemData.Find(a => a.uid == ims.uid);
                    id.inbox = m;
                    break;
            }
        }

        public void MoveItemEquip(ItemsData ims, int m)
        {
            // Equipment-only form of MoveItem, without the subcategory check.
            UnitData ud = _user.unitData.equip.Find(a => a.uid == ims.uid);
            ud.inbox = m;
        }

        //すでに開封されているかチェックし、開封状況を取得
        public bool CheckOpen(string itemId) => FunctionDataSet.Instance.itemDataF.CheckOpen(itemId);

        public void AddItems(string itemId, int num = 0)
        {
        }

        //対象のアイテムを指定した数追加する
        public ItemData AddItem(string itemId, int num = 0) => FunctionDataSet.Instance.itemDataF.AddNumber(itemId, num);

        public ItemData AddItemDE(string itemId, int num = 0)
        {
            return new ItemData();
        }

        //対象のアイテムを指定した数減らす
        public ItemData SubItem(string itemId, int num) => FunctionDataSet.Instance.itemDataF.SubNumber(itemId, num);

        /// <summary>
        /// Returns a new ItemData and changes no counts.
        /// </summary>
        public ItemData SubItemDE(string itemId, int num)
        {
            return new ItemData();
        }

        public List<ItemData> GetItemUnitDataAll(bool checkOpen = true, bool checkCount = false, params int[] flags)
        {
            return new List<ItemData>();
        }

        public void ItemOpenCheck()
        {
            ItemDataControl lsd = UserDataSet.Save.itemData;
            for (int i = 0; i < lsd.Count; i++)
            {
                var im = lsd[i];
                // Each item's recipe is found by datas.recipe. A closed item whose recipe is
                // marked open is opened at once.
                RecipeDataSet rd = LDDataSetBase<LDRecipeDataSet, RecipeDataSet>.Instance.Find(a => a.id == im.datas.recipe);

                if (im != null)
                {
                    if (im.open == false && rd != null)
                    {
                        if (rd.open == true)
                        {
                            im.open = true;
                        }
                        else
                        {
                            // c counts the conditions met: 1 when the openItem is owned, open and
                            // has a number above 0, and 2 when the openScenario appears in the
                            // scene log. Any c above 0 opens the item, so either condition alone
                            // is enough; for example, a seen scenario with the openItem missing
                            // gives c = 2.
                            int c = 0;
                            if (string.IsNullOrEmpty(rd.openItem) == false)
                            {
                                ItemData id = lsd.GetItem(rd.openItem);
                                if (id != null)
                                {
                                    if (id.open && id.number > 0)
                                    {
                                        c++;
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(rd.openScenario))
                            {
                                if (CoreSystem.GameDataSaveSet.Instance.advDataControlUser.CheckSceneLog(rd.openScenario))
                                {
                                    c += 2;
                                }
                            }

                            if (c > 0)
                            {
                                im.open = true;
                            }
                        }
                    }
                }
            }
        }

        //最初にデフォルトで割り振った分を保存
        public void BackUpDivsAll()
        {
            _user.divisions.BackUpDivsSetAll();
        }

        //編成ｘを元に戻す
        public void RestoreDivs(DivisionData dd)
        {
            _user.divisions.RestorDivsSet(dd.index);
        }

        //編成ｘを適用する
        public void ApplyDivs(DivisionData dd)
        {
            // Applying calls BackUpDivsSet with this division's index.
            _user.divisions.BackUpDivsSet(dd.index);
        }

        public List<int> GetStatusBase(DivisionData dd)
        {
            // Eight values in fixed order from the backed-up status: pow, def, tec, mnd, hp now,
            // hp max, mp now, mp max. Callers read them by position.
            List<int> ret = new List<int>();
            ret.Add(dd.bkstatus.pow);
            ret.Add(dd.bkstatus.def);
            ret.Add(dd.bkstatus.tec);
            ret.Add(dd.bkstatus.mnd);
            ret.Add(dd.bkhp.now);
            ret.Add(dd.bkhp.max);
            ret.Add(dd.bkmp.now);
            ret.Add(dd.bkmp.max);
            return ret;
        }

        public ItemsList GetSort(ItemsList dat, int mod, bool bl)
        {
            // mod chooses the key (1 index, 2 name, 3 price, 4 rank, 5 prefix, 6 sockets, 7
            // growth), and bl true means ascending. Any other mod keeps the list order, reversed
            // when bl is false. The result is a new ItemsList.
            IEnumerable<ItemsData> it = new ItemsList();

            switch (mod)
            {
                default:
                    // AsEnumerable makes this LINQ's Reverse, which returns a reversed sequence,
                    // not the list method that would reverse dat in place and return nothing.
                    it = bl ? dat.AsEnumerable() : dat.AsEnumerable().Reverse();
                    break;
                case 1:
                    it = bl ? dat.OrderBy(a => a.index) : dat.OrderByDescending(a => a.index);
                    break;
                case 2:
                    it = bl ? dat.OrderBy(a => a.name) : dat.OrderByDescending(a => a.name);
                    break;
                case 3:
                    it = bl ? dat.OrderBy(a => a.price) : dat.OrderByDescending(a => a.price);
                    break;
                case 4:
                    it = bl ? dat.OrderBy(a => a.rank) : dat.OrderByDescending(a => a.rank);
                    break;
                case 5:
                    it = bl ? dat.OrderBy(a => a.prefix) : dat.OrderByDescending(a => a.prefix);
                    break;
                case 6:
                    it = bl ? dat.OrderBy(a => a.sockets) : dat.OrderByDescending(a => a.sockets);
                    break;
                case 7:
                    it = bl ? dat.OrderBy(a => a.growth) : dat.OrderByDescending(a => a.growth);
                    break;
            }

            return new ItemsList(it.ToList());
        }

        public ItemsList GetUnitStatusListJobFavorite(ItemsList dat, bool[] jo)
        {
            // Maps rank to a group in steps of three: ranks 0–2 go to 5, 3–5 to 4, and so on down
            // to 15–17 going to 0, so rank 7 reads jo[3]. A rank outside 0–17 indexes past rt, and
            // jo needs six entries.
            int[] rt = new int[] { 5, 5, 5, 4, 4, 4, 3, 3, 3, 2, 2, 2, 1, 1, 1, 0, 0, 0 };
            ItemsList ret = new ItemsList();

            for (int i = 0; i < dat.Count; i++)
            {
                if (jo[rt[dat[i].rank]] == true)
                {
                    ret.Add(dat[i]);
                }
            }
            return ret;
        }

        public List<int> GetActiveSkillMPRecast(ActiveSkillData activeSkill)
        {
            List<int> ret = new List<int>();
            // Two values: the skill's MP cost, then its base recast.
            ret.Add(activeSkill.mp);
            ret.Add(activeSkill.RECASTBASE);
            return ret;
        }

        public List<DivisionData> GetCharaSetItem(string itemUnitId) => FunctionDataSet.Instance.partyDataF.GetCharaSetItem(itemUnitId);

        public void RemoveAllDivAll()
        {
            foreach (DivisionData dd in _user.partys.player.division)
            {
                // Each division that exists and has a real index is cleared using the id of its
                // first unit's data.
                if (dd != null && dd.index != DataSetDef.NONINDEX)
                {
                    RemoveAllDiv(dd.units[0].unitDatas.id);
                }
            }
        }

        public void RemoveAllDiv(string charaId)
        {
            sjf = new StatusJunctionFunction();
            // Every division set from MIN to MAX, both inclusive, is asked to remove charaId with
            // an empty unit argument.
            for (int i = DataSetDef.MIN_DIVISIONDATACONTROL_SOUSHIN; i <= DataSetDef.MAX_DIVISIONDATACONTROL_SOUSHIN; i++)
            {
                sjf.RemoveCharaToUnit(charaId, "", i);
            }
        }

        public void RemoveAllChara(string itemUnitId)
        {
        }
        public void OnBuyItemCreate(ItemsData ims, int cn)
        {
            // resource[0] drops by price × cn before AddItem; a price of 200 with cn 3 takes 600.
            _user.gameData.resource[0] -= ims.price * cn;
            AddItem(ims.id, cn);
        }
        public void OnSaleItemCreate(ItemsData ims, int cn)
        {
            // Credits saleprice × cn, then removes the sold count. Categories below 5, which
            // include −1 and equipment 0–4, go to SubItemDE; all others go to SubItem.
            _user.gameData.resource[0] += ims.saleprice * cn;

            if (ims.category < 5)
            {
                SubItemDE(ims.id, cn);
                return;
            }else
            {
                SubItem(ims.id, cn);
            }
        }
        public List<ItemsData> GetItemDataList(string m)
        {
            List<ItemsData> ret = new List<ItemsData>();
            return ret;
        }

        public void MagicaInstall(ItemsData im)
        {
            List<string> ss = new List<string>();

            // Collects the mid of each filled socket and skips nulls, so slots [stone A, empty,
            // stone B] give a two-entry list. Only flag 3 rows have mid set by GetData.
            for (int i = 0; i < im.socketz.Count; i++)
            {
                if (im.socketz[i] != null)
                {
                    ss.Add(im.socketz[i].mid);
                }
            }

            // The saved equipment with this uid gets the stones first, then its price is
            // recalculated, then its suffix is set.
            UnitData ud = UserDataSet.Save.unitData.GetEquipUid(im.uid);

            FunctionDataSet.Instance.unitDataF.SetMstone(ud, ss);

            FunctionDataSet.Instance.battleCalcF.SetPrice(ud);

            EffectData.SetEquipmentSuffix(ud);
        }
    }
}
