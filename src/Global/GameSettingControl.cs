/*
 * New-game settings screen. A first open resets difficulty and start time in the save and resets
 * the pending choices held in _set. Each button handler edits _set and calls OnButtonUpdate to
 * redraw. Confirming passes _set to the game-start functions before going to the start node. The
 * second mode, bonuses and take-over show only when the save's clear count is above zero.
 * Difficulties 3 and 4 show only when a true clear is reported. Closing plays the start sound and
 * uses a longer close only when a game was started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DataSet;

public class GameSettingControl : ControlBase, IModalStartDelay
{
    static bool _lockMode = false;
    static string _fromScene = "";
    static string _toScene = "";

    /// <summary>
    /// SetComponent finds the buttons by path with counts of 2 modes, 3 bonuses, 2 take-over
    /// options, 5 difficulties, 10 boosts, 6 weeks and 2 days.
    /// </summary>
    [SerializeField, SetComponent("Setting/modeChoice/mode{0}", 2)] ButtonExpander[] _modeb;
    [SerializeField, SetComponent("Setting/bonus/bonus{0}", 3)] ButtonExpander[] _bonusb;
    [SerializeField, SetComponent("Setting/bonus/Text")] GameObject _bonust;
    [SerializeField, SetComponent("Setting/takeOver/over{0}", 2)] ButtonExpander[] _overb;
    [SerializeField, SetComponent("Setting/takeOver/Text")] GameObject _overt;
    [SerializeField, SetComponent("Setting/difficulty/diff{0}", 5)] ButtonExpander[] _diffb;
    [SerializeField, SetComponent("Setting/enemyBoost")] GameObject _boostp;
    [SerializeField, SetComponent("Setting/enemyBoost/boost{0}", 10)] ButtonExpander[] _boostb;
    [SerializeField, SetComponent("Setting/weekChoice/week{0}", 6)] ButtonExpander[] _weekb;
    [SerializeField, SetComponent("Setting/weekChoice/day{0}", 2)] ButtonExpander[] _dayb;
    [SerializeField] AudioClip _startSound;

    /// <summary>
    /// Set only by InitStart and reset on each first open. OnClose reads it to choose the start
    /// sound and the long close.
    /// </summary>
    private bool _startgame = false;

    /// <summary>
    /// Pending choices, edited by the handlers and handed to OnGameStart on confirm.
    /// </summary>
    FunctionSets.GameStartEvents.GameSettingData _set = new FunctionSets.GameStartEvents.GameSettingData();
    /// <summary>
    /// Reads through to the current save on every access, so it follows any save reload.
    /// </summary>
    GameData _gameData { get { return UserDataSet.Save.gameData; } }

    /// <summary>
    /// Static fields keep these values across instances of this control.
    /// </summary>
    public static void SetMode ( bool b , string fs , string ts )
    {
        // セットしたシーンから離れるまでは使い続ける
        _lockMode = b;
        _fromScene = fs;
        _toScene = ts;
    }


    void Start()
    {
        CoreModalControl.Instance.ActiveModal ( this.gameObject );
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnInitStart ( ButtonEventData e )
    {
        // When the confirm-dialog option is on, the dialog's yes or no answer is passed to
        // InitStart; otherwise the game starts at once.
        if (OptionSaveSet.Save.defaultOption.optionDialog)
        {
            DialogControl.QueueDialog ( "" , TextResource.Get ( "scene_gamesetting" , "start_dialog" ) , InitStart , DialogControl.Mode.YesNo );
        }
        else
        {
            InitStart ( true );
        }
    }
    public void InitStart ( bool b )
    {
        // A no answer leaves the save and _set unchanged.
        if (!b)
        {
            return;
        }

        // ゲームスタート時に影響を与えるイベント関数
        FunctionSet.Instance.gamestart.OnGameStart ( _set );

        // クリア後再挑戦ならバトルフラグを初期化しておく
        if (_gameData.clear > 0)
        {
            GameDatas.Instance.ProcessClearUserFlag ();
        }

        // The save's own start runs after the game-start events and the clear-flag step.
        // _startgame is set before the node change so OnClose can take the start path.
        UserDataSet.Save.OnGameStart ();
        _startgame = true;

        CoreModalControl.Instance.RestorModalGoNode ( "start" );
    }

    public void OnReturn ( ButtonEventData e )
    {
        // Unlike InitStart, no dialog is shown and the save is left as it is.
        OnlockInput ();
        CoreModalControl.Instance.RestorModalGoToTitle ();
    }


    public override IEnumerator OnOpen()
    {
        // A reopen while shown only unlocks input; the reset below runs only on a first open.
        if (IsShow)
        {
            OnUnlockInput ();
        }
        else
        {
            {
                var gameData = UserDataSet.Save.gameData;
                {
                    // Save defaults are difficulty 1, difficulty2 0 and both start time entries 0.
                    // _set copies the difficulties and takes mode 0, take-over 0 and five cleared
                    // bonus flags.
                    gameData.difficulty = 1;
                    gameData.difficulty2 = 0;
                    gameData.startTime[0] = 0;
                    gameData.startTime[1] = 0;

                    _startgame = false;

                    _set.mode = 0;
                    _set.difficulty = gameData.difficulty;
                    _set.difficulty2 = gameData.difficulty2;
                    _set.over = 0;
                    _set.bonus = new bool[5];
                }
            }

            // Buttons are redrawn before the open animation, so the screen already shows the reset
            // state.
            OnButtonUpdate ();

            IsShow = true;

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

        // スタートしたら
        if (_startgame)
        {
            // 開始音を再生しておく。
            SoundManager5.Instance.PlaySystem ( _startSound );
            SoundManager5.Instance.StopBgm ( 0.5f );
            yield return _FrontView.CloseMotion ( 1.0f, 0.0f );
        }
        else
        {
            yield return _FrontView.CloseMotion ( 0.2f, 0.0f );
        }
    }

    public override void OnKeyUpdate()
    {
    }
    public override void OnRightClick()
    {
        // Right click simulates a click on the Return button at this scene path.
        CoreModalControl.ExecuteEventClick ( "SettingCanvas/Setting/GameStart/Return" );
    }

    public void OnBonus ( ButtonEventData e )
    {
        // Toggles one bonus. buttonIndex must be below the length of _set.bonus, which is 5.
        _set.bonus[e.buttonIndex] = !_set.bonus[e.buttonIndex];
        OnButtonUpdate ();
    }

    public void OnMode ( ButtonEventData e )
    {
        _set.mode = e.buttonIndex;
        // Mode 1 forces difficulty 1. OnButtonUpdate then makes the difficulty buttons
        // non-interactive in any mode but 0.
        if (_set.mode == 1)
        {
            _set.difficulty = 1;
        }
        OnButtonUpdate ();
    }

    public void OnTakeOver ( ButtonEventData e )
    {
        _set.over = e.buttonIndex;
        OnButtonUpdate ();
    }

    public void OnDifficulty ( ButtonEventData e )
    {
        _set.difficulty = e.buttonIndex;
        // Changing difficulty clears every bonus flag.
        for(var i = 0; i < _set.bonus.Length; i++)
        {
            _set.bonus[i] = false;
        }
        OnButtonUpdate ();
    }

    public void OnDifficulty2 ( ButtonEventData e )
    {
        _set.difficulty2 = e.buttonIndex;
        OnButtonUpdate ();
    }

    public void OnWeek ( ButtonEventData e )
    {
        _set.week = e.buttonIndex;
        OnButtonUpdate ();
    }

    public void OnDay ( ButtonEventData e )
    {
        _set.day = e.buttonIndex;
        OnButtonUpdate ();
    }

    public void OnButtonUpdate()
    {
        var se = FunctionSet.Instance.gamestart;
        // difficulty2 may be replaced by the check's result for the current difficulty, so a
        // difficulty change can move the selected boost.
        _set.difficulty2 = se.GetGameSettingBerserkCheck ( _set.difficulty2, _set.difficulty );
        {
            _modeb[0].gameObject.SetActive ( true );
            // The second mode button appears only after at least one clear.
            _modeb[1].gameObject.SetActive ( UserDataSet.Save.gameData.clear > 0 );

            _diffb[0].gameObject.SetActive ( true );
            _diffb[1].gameObject.SetActive ( true );
            _diffb[2].gameObject.SetActive ( true );
            // Difficulties 3 and 4 appear only when GetGameSettingTrueClear returns true.
            _diffb[3].gameObject.SetActive ( se.GetGameSettingTrueClear () );
            _diffb[4].gameObject.SetActive ( se.GetGameSettingTrueClear () );

            for (var i = 0; i < 5; i++)
            {
                if (_diffb[i] != null)
                {
                    _diffb[i].SetInteractable ( _set.mode == 0, true, true );
                }
            }

            _boostp.gameObject.SetActive ( true );
            // Only the first 6 boost buttons get their interactability here, from
            // GetGameSettingBerserk with the current difficulty.
            for (var i = 0; i < 6; i++)
            {
                if (_boostb[i] != null)
                {
                    _boostb[i].SetInteractable ( se.GetGameSettingBerserk ( i, _set.difficulty ), true, true );
                }
            }
        }

        for (var i = 0; i < _modeb.Length; i++)
        {
            if (_modeb[i] != null)
            {
                _modeb[i].SetActiveCheck ( i == _set.mode );
            }
        }
        // With a clear, the bonus and take-over buttons show and their placeholder texts hide;
        // without one, the reverse happens.
        if (UserDataSet.Save.gameData.clear > 0)
        {
            for (var i = 0; i < _bonusb.Length; i++)
            {
                if (_bonusb[i] != null)
                {
                    _bonusb[i].gameObject.SetActive ( true );
                    _bonusb[i].SetActiveCheck ( _set.bonus[i] );
                    _bonusb[i].SetInteractable ( true, true, true );
                }
            }
            _bonust.SetActive ( false );

            for (var i = 0; i < _overb.Length; i++)
            {
                if (_overb[i] != null)
                {
                    _overb[i].gameObject.SetActive ( true );
                    // The chosen take-over option is marked by being non-interactive rather than
                    // by a check mark.
                    _overb[i].interactable = i != _set.over;
                }
            }
            _overt.SetActive ( false );
        }
        else
        {
            for (var i = 0; i < _bonusb.Length; i++)
            {
                if (_bonusb[i] != null)
                {
                    _bonusb[i].gameObject.SetActive ( false );
                }
            }
            _bonust.SetActive ( true );

            for (var i = 0; i < _overb.Length; i++)
            {
                if (_overb[i] != null)
                {
                    _overb[i].gameObject.SetActive ( false );
                }
            }
            _overt.SetActive ( true );
        }
        // The difficulty button whose index equals _set.difficulty and the boost button whose
        // index equals difficulty2 get the check.
        for (var i = 0; i < 5; i++)
        {
            if (_diffb[i] != null)
            {
                _diffb[i].SetActiveCheck ( i == _set.difficulty );
            }
        }

        for (var i = 0; i < _boostb.Length; i++)
        {
            if (_boostb[i] != null)
            {
                _boostb[i].SetActiveCheck ( i == _set.difficulty2 );
            }
        }
    }
}
