/*
 * Defines the mission record handed to callers and builds a list of them. MissionJunction.GetData
 * fills one MissionsData from an index, using fixed text and random difficulty, moved and category
 * values. GetItemDataList creates 60 of these records, copies each special entry's image from
 * ItemsJunction by id, and then numbers them through listidx.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DataSet;
using static UserDataSet;
using static FunctionDataSet;
using Newtonsoft.Json;

namespace FunctionSets
{
    public class MissionsData
    {
        /// <summary>
        /// One special entry of a mission; by default the id and image are empty and value is 0.
        /// </summary>
        public class SpecialData
        {
            public string id;
            public string image;
            public int value;

            public SpecialData()
            {
                id = "";
                image = "";
                value = 0;
            }
        }

        /// <summary>
        /// Position in the list built by GetItemDataList. index is a separate field and stays -1
        /// unless something sets it.
        /// </summary>
        public int listidx;
        public int index;
        public string id;
        public string ident;
        public string name;
        public int category;            // ミッションタイプ
        public int difficulty;          // 難易度
        public string comment;
        public int limit;               // 残マップ
        public string advanceLimit;     // 残戦力
        public int moved;
        public string winConditions;
        public string loseConditions;
        public string spConditions;
        public int[] resource;          // DP/LUC
        public bool enableOrder;        //挑戦可能
        public List<SpecialData> special;
        public string image;
        public string missionFace;
        public string situation;
        public RewardData reward;
        public string challenge;

        public MissionsData()
        {
            listidx = 0;
            index = -1;
            id = "";
            name = "";
            image = "";
            limit = 0;              // 残マップ
            category = 0;           // カテゴリー
            ident = "";
            difficulty = 0;             // 難易度
            comment = "";
            advanceLimit = "";          // 残戦力
            moved = 0;
            enableOrder = true;        //挑戦可能
            winConditions = "";
            loseConditions = "";
            spConditions = "";
            resource = new int[2];      // 0 = DP
            special = new List<SpecialData>();
            missionFace = "";
            situation = "";
            reward = new RewardData();
            challenge = "";
        }
    }

    public class MissionJunction : FunctionDataSets.FunctionDataSetBase
    {
        public MissionJunction()
        {
        }
        public MissionsData GetData(int ix)
        {
            MissionsData dt = new MissionsData();
            // The format {0:00} pads to at least two digits: ix = 5 gives "E00-05" and ix = 123
            // gives "E00-123". The image then becomes "itemresource@E00:E00-05", with the part
            // before the dash used as the prefix.
            dt.id = string.Format("E00-{0:00}", ix);
            dt.image = "itemresource@" + dt.id.Split('-')[0] + ":" + dt.id;
            dt.name = "Name" + ix;
            dt.ident = string.Format("E00-{0:00}", ix);
            // Integer Random.Range excludes the upper bound, so difficulty and moved fall in 0 to
            // 9 and category in 0 to 3. These values change on every call.
            dt.difficulty = UnityEngine.Random.Range(0, 10);
            dt.limit = 999;
            dt.advanceLimit = "2テストテスト";
            dt.moved = UnityEngine.Random.Range(0, 10);
            dt.category = UnityEngine.Random.Range(0, 4);
            dt.comment = "テストテストテス";
            dt.winConditions = "";
            dt.resource[0] = 12345;
            dt.resource[1] = 12345;
            // Always adds five special entries with empty ids; GetItemDataList looks each of them
            // up later.
            for(int i = 0; i < 5; i++){
                MissionsData.SpecialData sp = new MissionsData.SpecialData();
                sp.image = "";
                sp.id = "";
                sp.value = 0;
                dt.special.Add(sp);
            }
            return dt;
        }

        /// <summary>
        /// Virtual, so a subclass can supply its own list. Each special entry's image is replaced
        /// by the image that GetItemDataFind returns for that entry's id.
        /// </summary>
        public virtual MissionsList GetItemDataList()
        {

            MissionsList data = new MissionsList();

            ItemsJunction itemsJunction = new ItemsJunction();
            for(int i = 0; i < 60; i++){
                MissionsData dat = GetData(i);
                for(int s = 0; s < dat.special.Count; s++){
                    ItemsData findat = itemsJunction.GetItemDataFind(dat.special[s].id);
                    dat.special[s].image = findat.image;
                }
                data.Add(dat);
            }
            // Sets listidx to each entry's position, so after the 60 additions it runs from 0 to
            // 59.
            for(int i = 0; i < data.Count; i++){
                data[i].listidx = i;
            }
            return data;
        }

        public void SetMission(string id)
        {
        }

        public void SetMapdata(int id)
        {
        }
        public void SetMapdata2Index()
        {
        }
        /// <summary>
        /// Named list type that GetItemDataList returns.
        /// </summary>
        public class MissionsList : List<MissionsData>{}
    }
}
