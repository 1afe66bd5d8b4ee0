/*
 * Fills the save data held in UserDataSet.Save with fixed values so the map can run without real
 * progress. StartCallBack marks the root as started and runs StartCallBack2, which loads user data
 * with argument 98 and then adjusts it. StartCallBack0 instead builds the whole state in place:
 * unit data, skill palettes, party slots, stones, guild and resource values, equipment per
 * division and per character, item counts, enemy and treasure data, a mission and the map's
 * opening state. StartCallBack1 only loads with argument 99. Several steps add to existing values,
 * so repeating a callback compounds them.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.RootManager;
using DataSet;
using FunctionDataSets;

[CreateAssetMenu(menuName = "DummyDataSet/Create mapdummydata Instance")]
public class mapdummydata : DummyDataSetBase {
    public override void AwakeCallBack() {
    }
    void setaskill(int n, int i,int s,List<ActiveSkillDataSet> ldas) {
        // The skill id is "T" followed by i+1 and s, each as two digits: i 0 and s 3 give "T0103".
        var pid = string.Format("T{0:00}{1:00}",i+1,s);
        var da = LDActiveSkillDataSet.Instance.Find(b => b.id == pid);
        // A missing skill leaves the palette slot as it was; a found one stores its index at slot
        // n of player i, so player and pallet must be long enough for i and n.
        if (da != null) {
            UserDataSet.Save.divisions.player[i].pallet[n] = da.index;
        }
    }

    public override void LoadCallBack() {
    }
    public void StartCallBack0() {
        RootManager.isStart = true;

        
        var funcst = FunctionDataSet.Instance;
        var ddata = funcst.divisionDataF;
        var udata = funcst.unitDataF;
        var pdata = funcst.partyDataF;
        
        udata.CreateUnitData();
        

        // Players 0 to 14 each get palette slots 30, 31, 1 and 2 filled with their skills numbered
        // 1 to 4; player 2, slot 1 looks up "T0303".
        for (int i = 0; i < 15; i++) {
            var pid = string.Format("c1{0:000}",i);
            var ldass = LDActiveSkillDataSet.Instance.FindAll(a=>a.id==pid);
            setaskill(30,i,1,ldass);
            setaskill(31,i,2,ldass);
            setaskill(1,i,3,ldass);
            setaskill(2,i,4,ldass);
        }
        var partyplayer = UserDataSet.Save.partys.player;
        // Party slots take divisions 0 to 13 in a fixed, non-sequential order, such as slot 7
        // getting division 3 and slot 3 getting division 5; the final -1 is the same in every
        // call.
        pdata.SetPartyData(partyplayer,0,UserDataSet.Save.divisions.player[0],-1);
        pdata.SetPartyData(partyplayer,1,UserDataSet.Save.divisions.player[1],-1);
        pdata.SetPartyData(partyplayer,2,UserDataSet.Save.divisions.player[2],-1);
        pdata.SetPartyData(partyplayer,7,UserDataSet.Save.divisions.player[3],-1);
        pdata.SetPartyData(partyplayer,8,UserDataSet.Save.divisions.player[4],-1);
        pdata.SetPartyData(partyplayer,3,UserDataSet.Save.divisions.player[5],-1);
        pdata.SetPartyData(partyplayer,6,UserDataSet.Save.divisions.player[6],-1);
        pdata.SetPartyData(partyplayer,9,UserDataSet.Save.divisions.player[7],-1);
        pdata.SetPartyData(partyplayer,10,UserDataSet.Save.divisions.player[8],-1);
        pdata.SetPartyData(partyplayer,11,UserDataSet.Save.divisions.player[9],-1);
        pdata.SetPartyData(partyplayer,12,UserDataSet.Save.divisions.player[10],-1);
        pdata.SetPartyData(partyplayer,5,UserDataSet.Save.divisions.player[11],-1);
        pdata.SetPartyData(partyplayer,4,UserDataSet.Save.divisions.player[12],-1);
        pdata.SetPartyData(partyplayer,13,UserDataSet.Save.divisions.player[13],-1);
        UserDataSet.Save.partys.player.leader = 0;

        // Stones "ms0000" to "ms0027" get 10 plus their number, so "ms0005" gets 15; "ms0028" is
        // set separately to 123.
        for (int i = 0; i < 28; i++) {
            var n = (10+i);
            var pss = string.Format("ms{0:0000}",i);
            UserDataSet.Save.mstoneData.GSEMStoneDataSetNumber(pss,n);
        }

        UserDataSet.Save.mstoneData.GSEMStoneDataSetNumber("ms0028",123);
        
        UserDataSet.Save.gameData.guild[0] = 10;
        UserDataSet.Save.gameData.guild[1] = 10;
        UserDataSet.Save.gameData.guild[2] = 10;
        UserDataSet.Save.gameData.guild[3] = 10;
        UserDataSet.Save.gameData.resource[0] = 8765000;

        // The first three divisions of the player party get equipment in positions 1 to 3, looked
        // up by id in the unit data.
        ddata.SetUnit(partyplayer.division[0],1,UserDataSet.Save.unitData.GetEquipId("w4003"));
        ddata.SetUnit(partyplayer.division[0],2,UserDataSet.Save.unitData.GetEquipId("w4501"));
        ddata.SetUnit(partyplayer.division[0],3,UserDataSet.Save.unitData.GetEquipId("w4601"));
        
        ddata.SetUnit(partyplayer.division[1],1,UserDataSet.Save.unitData.GetEquipId("w4006"));
        ddata.SetUnit(partyplayer.division[1],2,UserDataSet.Save.unitData.GetEquipId("w4502"));
        ddata.SetUnit(partyplayer.division[1],3,UserDataSet.Save.unitData.GetEquipId("w4604"));
        
        ddata.SetUnit(partyplayer.division[2],1,UserDataSet.Save.unitData.GetEquipId("w4301"));
        ddata.SetUnit(partyplayer.division[2],2,UserDataSet.Save.unitData.GetEquipId("w4504"));
        ddata.SetUnit(partyplayer.division[2],3,UserDataSet.Save.unitData.GetEquipId("w4602"));
        
        
        // Characters "c1000" to "c1009" each receive five newly created equipment entries, all
        // built with the same remaining arguments.
        ddata.GSESetUnit("c1000",udata.GSECreateUnitDataEquip("w4003",0,null,1,1));
        ddata.GSESetUnit("c1000",udata.GSECreateUnitDataEquip("w4501",0,null,1,1));
        ddata.GSESetUnit("c1000",udata.GSECreateUnitDataEquip("w4601",0,null,1,1));
        ddata.GSESetUnit("c1000",udata.GSECreateUnitDataEquip("w4701",0,null,1,1));
        ddata.GSESetUnit("c1000",udata.GSECreateUnitDataEquip("w4801",0,null,1,1));
        
        ddata.GSESetUnit("c1001",udata.GSECreateUnitDataEquip("w4111",0,null,1,1));
        ddata.GSESetUnit("c1001",udata.GSECreateUnitDataEquip("w4514",0,null,1,1));
        ddata.GSESetUnit("c1001",udata.GSECreateUnitDataEquip("w4604",0,null,1,1));
        ddata.GSESetUnit("c1001",udata.GSECreateUnitDataEquip("w4702",0,null,1,1));
        ddata.GSESetUnit("c1001",udata.GSECreateUnitDataEquip("w4803",0,null,1,1));
        
        ddata.GSESetUnit("c1002",udata.GSECreateUnitDataEquip("w4302",0,null,1,1));
        ddata.GSESetUnit("c1002",udata.GSECreateUnitDataEquip("w4502",0,null,1,1));
        ddata.GSESetUnit("c1002",udata.GSECreateUnitDataEquip("w4602",0,null,1,1));
        ddata.GSESetUnit("c1002",udata.GSECreateUnitDataEquip("w4702",0,null,1,1));
        ddata.GSESetUnit("c1002",udata.GSECreateUnitDataEquip("w4803",0,null,1,1));
        
        ddata.GSESetUnit("c1003",udata.GSECreateUnitDataEquip("w4209",0,null,1,1));
        ddata.GSESetUnit("c1003",udata.GSECreateUnitDataEquip("w4503",0,null,1,1));
        ddata.GSESetUnit("c1003",udata.GSECreateUnitDataEquip("w4608",0,null,1,1));
        ddata.GSESetUnit("c1003",udata.GSECreateUnitDataEquip("w4710",0,null,1,1));
        ddata.GSESetUnit("c1003",udata.GSECreateUnitDataEquip("w4809",0,null,1,1));
        ddata.GSESetUnit("c1004",udata.GSECreateUnitDataEquip("w4112",0,null,1,1));
        ddata.GSESetUnit("c1004",udata.GSECreateUnitDataEquip("w4511",0,null,1,1));
        ddata.GSESetUnit("c1004",udata.GSECreateUnitDataEquip("w4610",0,null,1,1));
        ddata.GSESetUnit("c1004",udata.GSECreateUnitDataEquip("w4709",0,null,1,1));
        ddata.GSESetUnit("c1004",udata.GSECreateUnitDataEquip("w4807",0,null,1,1));
        
        ddata.GSESetUnit("c1005",udata.GSECreateUnitDataEquip("w4410",0,null,1,1));
        ddata.GSESetUnit("c1005",udata.GSECreateUnitDataEquip("w4509",0,null,1,1));
        ddata.GSESetUnit("c1005",udata.GSECreateUnitDataEquip("w4612",0,null,1,1));
        ddata.GSESetUnit("c1005",udata.GSECreateUnitDataEquip("w4707",0,null,1,1));
        ddata.GSESetUnit("c1005",udata.GSECreateUnitDataEquip("w4808",0,null,1,1));
        
        ddata.GSESetUnit("c1006",udata.GSECreateUnitDataEquip("w4407",0,null,1,1));
        ddata.GSESetUnit("c1006",udata.GSECreateUnitDataEquip("w4510",0,null,1,1));
        ddata.GSESetUnit("c1006",udata.GSECreateUnitDataEquip("w4609",0,null,1,1));
        ddata.GSESetUnit("c1006",udata.GSECreateUnitDataEquip("w4707",0,null,1,1));
        ddata.GSESetUnit("c1006",udata.GSECreateUnitDataEquip("w4810",0,null,1,1));
        
        ddata.GSESetUnit("c1007",udata.GSECreateUnitDataEquip("w4021",0,null,1,1));
        ddata.GSESetUnit("c1007",udata.GSECreateUnitDataEquip("w4511",0,null,1,1));
        ddata.GSESetUnit("c1007",udata.GSECreateUnitDataEquip("w4610",0,null,1,1));
        ddata.GSESetUnit("c1007",udata.GSECreateUnitDataEquip("w4709",0,null,1,1));
        ddata.GSESetUnit("c1007",udata.GSECreateUnitDataEquip("w4807",0,null,1,1));
        
        ddata.GSESetUnit("c1008",udata.GSECreateUnitDataEquip("w4001",0,null,1,1));
        ddata.GSESetUnit("c1008",udata.GSECreateUnitDataEquip("w4501",0,null,1,1));
        ddata.GSESetUnit("c1008",udata.GSECreateUnitDataEquip("w4601",0,null,1,1));
        ddata.GSESetUnit("c1008",udata.GSECreateUnitDataEquip("w4701",0,null,1,1));
        ddata.GSESetUnit("c1008",udata.GSECreateUnitDataEquip("w4801",0,null,1,1));
        
        ddata.GSESetUnit("c1009",udata.GSECreateUnitDataEquip("w4401",0,null,1,1));
        ddata.GSESetUnit("c1009",udata.GSECreateUnitDataEquip("w4501",0,null,1,1));
        ddata.GSESetUnit("c1009",udata.GSECreateUnitDataEquip("w4601",0,null,1,1));
        ddata.GSESetUnit("c1009",udata.GSECreateUnitDataEquip("w4701",0,null,1,1));
        ddata.GSESetUnit("c1009",udata.GSECreateUnitDataEquip("w4801",0,null,1,1));
        
        
        // Every equipment entry then gains 8 enchant and 3 sockets, and each one except the three
        // ids equipped on the first division gets inbox 2.
        for (int i = 0; i < UserDataSet.Save.unitData.equip.Count; i++) {
            UserDataSet.Save.unitData.equip[i].enchant +=8;
            UserDataSet.Save.unitData.equip[i].socket = 3;
            if (
                UserDataSet.Save.unitData.equip[i].unitDatas.id != "w4003" && 
                UserDataSet.Save.unitData.equip[i].unitDatas.id != "w4501" &&
                UserDataSet.Save.unitData.equip[i].unitDatas.id != "w4601" 
                ) {
                UserDataSet.Save.unitData.equip[i].inbox = 2;
            }
        }

        // Items whose data flags equal exactly 4 get a count of 23.
        foreach (var item in UserDataSet.Save.itemData) {
            if (item.datas.flags == 4) {
                item.number = 23;
            }
        }
        // Enemy party and treasure box data are read after the player state is set, followed by
        // the mission, the enemy map base, and the map's starting index and state.
        UserDataSet.Save.ReadEnemyPartyDataSet();
        UserDataSet.Save.ReadTreasureBoxDataSet();

        var mf = new FunctionSets.MissionJunctionFunction();
        mf.SetMission("Ms0001_2",1);
        
        UserDataSet.Save.mapData.SetEnemyMapBaseDataSetInit();
        UserDataSet.Save.mapData.StayPlyerIndex = 0;
        UserDataSet.Save.mapData. mapstate = DataSet.UIMapState.first;
    }
    public override void StartCallBack() {

        // isStart is set before the data is loaded and adjusted.
        RootManager.isStart = true;

        StartCallBack2();
    }
    public void StartCallBack2() {
        // The values below overwrite or add to whatever this load brings in.
        GameDatas.Instance.LoadUserDatas(98);

        // Resource 0 is replaced with 400, while guild points and the proficiency of
        // unitData.player[0] are raised by 87 and 112 on top of the loaded amounts.
        UserDataSet.Save.gameData.resource[0] = 400;
        UserDataSet.Save.gameData.guildPoint +=87;
        UserDataSet.Save.unitData.player[0].proficiency += 112;


        // Enchant grows by 8 on each call, so running this twice adds 16.
        for (int i = 0; i < UserDataSet.Save.unitData.equip.Count; i++) {
            UserDataSet.Save.unitData.equip[i].enchant +=8;
            
        }

        // Items with flags equal to 1 are reset to a count of one.
        foreach (var item in UserDataSet.Save.itemData) {
            if (item.datas.flags == 1) {
                item.number = 1;
            }
        }
        
        // Same stone counts as StartCallBack0: "ms0000" to "ms0027" get 10 to 37 and "ms0028" gets
        // 123.
        for (int i = 0; i < 28; i++) {
            var n = (10+i);
            var pss = string.Format("ms{0:0000}",i);
            UserDataSet.Save.mstoneData.GSEMStoneDataSetNumber(pss,n);
        }

        UserDataSet.Save.mstoneData.GSEMStoneDataSetNumber("ms0028",123);
        
        var mf = new FunctionSets.MissionJunctionFunction();
        mf.SetMission("Ms0001_2",1);
        
        // Unlike StartCallBack0, the enemy map base is not reinitialised here; only the start
        // index and map state are reset.
        UserDataSet.Save.mapData.StayPlyerIndex = 0;
        UserDataSet.Save.mapData. mapstate = DataSet.UIMapState.first;
    }


    public void StartCallBack1() {
        // Only loads user data with argument 99, applying none of the adjustments.
        GameDatas.Instance.LoadUserDatas(99);
    }

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }
}
