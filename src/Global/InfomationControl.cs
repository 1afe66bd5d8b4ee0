/*
 * Information screen modal. Start creates the ranking source, refreshes the bottom menu and
 * registers the modal. A first open mounts the mission image bundle and fills the mission log
 * list, three force values and an extra value from that source. It also fills two ten-slot
 * rankings, then plays the open animation and unlocks input. Closing locks input and plays a 0.2
 * second close.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using CoreSystem.SoundManager;

public class InfomationControl : ControlBase, IModalStartDelay
{
    [SerializeField, SetComponent("BottomCanvas")]
    BottomMenuHandler _BottomCanvas;
    [SerializeField, SetComponent("InfomationCanvas/ranking/attack/block{0}" , 10)]
    InfomationRankingHandler[] _attack;
    [SerializeField, SetComponent("InfomationCanvas/ranking/strike/block{0}", 10)]
    InfomationRankingHandler[] _strike;
    [SerializeField, SetComponent("InfomationCanvas/force/plate/value{0}" , 3)]
    ValueControl[] _value;
    [SerializeField, SetComponent("InfomationCanvas/infomission/bottom/value0")]
    ValueControl _exvalue;
    [SerializeField, SetComponent("InfomationCanvas/missionclear/List")]
    SimpleListBaseExpander _lists;
    /// <summary>
    /// Created in Start; OnOpen relies on it being set first.
    /// </summary>
    FunctionSets.RankingFunction _ranking;

    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        _ranking = new FunctionSets.RankingFunction ();

        _BottomCanvas.UpdateData ();
        CoreModalControl.Instance.ActiveModal ( this.gameObject );
    }

    // Update is called once per frame
    void Update()
    {

    }



    public override IEnumerator OnOpen()
    {
        if (IsShow)
        {
            OnUnlockInput ();
        }
        else
        {
            IsShow = true;
            // The coroutine waits for the bundle mount to finish before any data is set.
            yield return AssetLoad.AssetBundleMount ( "missionimage" );
            _lists.SetDatas ( _ranking.GetMissionLog () , true );
            _value[ 0].value1 = _ranking.GetValue0 ();
            _value[ 1].value1 = _ranking.GetValue1();
            _value[ 2].value1 = _ranking.GetValue2();
            _exvalue.value1 = _ranking.GetExValue0();
            var work = _ranking.GetAttackRanking();
            // All ten slots are always set, and ranks past the returned count get null, which
            // hides that slot. For example, 7 entries fill slots 0 to 6 and hide slots 7 to 9.
            for(var i = 0; i < 10; i++)
            {
                if(i < work.Count)
                {
                    _attack[i].SetData ( work[i] );
                }
                else
                {
                    _attack[i].SetData ( null );
                }
            }
            // work is reused for the strike ranking, which gets the same ten-slot padding.
            work = _ranking.GetStrikeRanking ();
            for (var i = 0; i < 10; i++)
            {
                if (i < work.Count)
                {
                    _strike[i].SetData ( work[i] );
                }
                else
                {
                    _strike[i].SetData ( null );
                }
            }

            if (_FrontView != null)
            {
                yield return _FrontView.OpenMotion();
            }
            OnUnlockInputFirst ();
        }
    }

    public override IEnumerator OnClose()
    {
        IsShow = false;
        OnlockInput ();

        if (_FrontView != null)
        {
            yield return _FrontView.CloseMotion ( 0.2f, 0.0f );
        }
    }
    public override void OnKeyUpdate()
    {
    }
    public override void OnRightClick()
    {
        // Right click simulates a click on the bottom menu's Command button.
        CoreModalControl.ExecuteEventClick ( "BottomCanvas/menu/Command" );
    }

}
