/*
 * Modal scene for running game functions. Every open marks it shown and runs FunctionTest.
 * FunctionTest builds party data from the user's player party and first player division. It then
 * calls the status list getters and the mission item list getter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DataSet;

public class FunctionTestSceneControl : ControlBase, IModalStartDelay
{

    // 戦闘テスト起動
    public bool isbattle = false;

    // Start is called before the first frame update
    void Start()
    {
        ActiveModalGameObject();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override IEnumerator OnOpen()
    {
        // Unlike the other controls, every open runs the test, with no first-open check and no
        // input unlock.
        IsShow = true;
        FunctionTest();
        yield break;
    }

    public override IEnumerator OnClose()
    {
        IsShow = false;
        yield break;
    }

    public override void OnKeyUpdate()
    {
    }
    public override void OnRightClick()
    {
    }
    public override void OnClick()
    {
    }


    public void FunctionTest()
    {

        Debug.Log ( "FunctionTest".Red() );

        // パーティー構成の取得
        FunctionDataSet.Instance.partyDataF.SetPartyData ( _userData.partys.player , 0 , _userData.divisions.player[0] , -1 );
        // ステータスデータ取得試験
        var statusData = new FunctionSets.StatusJunctionFunction ();
        // The returned lists are discarded; only the calls themselves run.
        statusData.GetCharaStatusList();
        statusData.GetUnitStatusList();

        var missionData = new FunctionSets.MissionJunctionFunction ();
        missionData.GetItemDataList ();

    }
    
}
