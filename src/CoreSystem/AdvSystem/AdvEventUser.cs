/*
 * Event handlers that adventure scripts call to change the game state. Each public method reads or
 * writes the save data (route, law and chaos values, heroine love, difficulty, clear count) and
 * the flag dictionaries _Flg and _sFlg, then returns an int: 0 when a condition holds, otherwise
 * -1. ParameterSetter and ParameterGetter move the route value and the selectRoute flag between
 * the save data and a name-keyed parameter dictionary, then hand off to the base class. Several
 * handlers branch on the current script's file name with ".xml" removed. Recollection mode makes
 * ConfigAdvSelect do nothing, and IsRMode reports it.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// アドベンチャーで使用するイベントクラス
    /// </summary>
    /// <remarks>
    /// アドベンチャーフロー上の特殊な状態を独自で定義する場合や
    /// Scriptの拡張を行う場合はこのクラスでイベント登録を行うと良い
    /// </remarks>
    [CoreSystem.AdvSystem.AdvEventUserClass]
    public class AdvEventUser : AdvEventUserBase
    {
        public AdvEventUser()
        {
        }

        /// <summary>
        /// Xmlからクラスへアクセスした際になぜか参照渡しなので
        /// なるべく使って欲しくないが、回避方法が思いつかなかった
        /// </summary>
        public override void ParameterSetter(Dictionary<string, object> pam)
        {
            // Dictionary.Add throws if the key "route" is already present, so the caller must pass
            // a dictionary without it.
            pam.Add("route", _userData.gameData.route);
            base.ParameterSetter(pam);
        }

        public override void ParameterGetter(string name, object value)
        {
            if (name == "route")
            {
                // The cast unboxes, so value must be a boxed int or an InvalidCastException is
                // thrown.
                _userData.gameData.route = (int)value;
            }
            if (name == "selectRoute")
            {
                // The value must be a string, because the cast fails on any other type.
                _Flg["selectRoute"] = (string)value;
            }

            // The base handler runs for every name, including the two handled above.
            base.ParameterGetter(name, value);
        }

        /// <summary>
        /// 汎用ゲージイベント
        /// </summary>
        public int AddPar(string param, int value)
        {
            // law and chaos go up by value. Any other param is treated as a heroine id after every
            // "love_" substring is removed. For example, "love_a1" finds the heroine whose advId
            // is "a1", and that heroine's love goes up by one whatever value is.
            switch (param)
            {
                case "law":
                    UserDataSet.Save.gameData.law += value;
                    UnityEngine.Debug.Log(param + " = " + _userData.gameData.law);
                    break;
                case "chaos":
                    UserDataSet.Save.gameData.chaos += value;
                    break;
                default:
                    // Find calls SetStatusData(0) on each heroine until one matches, and gives
                    // null when none does.
                    var love = UserDataSet.Save.heroineData.Find(a => a.SetStatusData(0).advId == param.Replace("love_", ""));
                    if (love != null)
                    {
                        love.love++;
                    }
                    break;
            }

            // Always returns -1, so this handler never reports a match.
            return -1;
        }

        /// <summary>
        /// 汎用ゲージイベント
        /// </summary>
        public int AddParam(string param, int value, bool seSwitch)
        {
            // se stays empty when no heroine matches or param is empty. PlaySystem is still called
            // with that empty name when seSwitch is set.
            string se = "";
            float when = 0;
            switch (param)
            {
                case "law":
                    UserDataSet.Save.gameData.law += value;
                    se = "effectaudio/ads99_paramup_law";
                    when = 0;
                    UnityEngine.Debug.Log(param + " = " + _userData.gameData.law);
                    break;
                case "chaos":
                    UserDataSet.Save.gameData.chaos += value;
                    se = "effectaudio/ads99_paramup_chaos";
                    UnityEngine.Debug.Log(param + " = " + _userData.gameData.chaos);
                    when = 0;
                    break;
                default:
                    // An empty param skips the heroine search, so no love value changes.
                    if (param.Length >= 1)
                    {
                        var love = UserDataSet.Save.heroineData.Find(a => a.SetStatusData(0).advId == param.Replace("love_", ""));
                        if (love != null)
                        {
                            se = "effectaudio/ads99_paramup_love";
                            love.love++;
                        }
                    }
                    break;
            }

            if (seSwitch)
            {
                // when is 0 on every path above, so the sound is passed a delay of zero.
                SoundManager5.Instance.PlaySystem("", se, when);
            }

            return -1;
        }

        /// <summary>
        /// やり方が出るかどうか
        /// </summary>
        public int SetDispHowto(bool value)
        {
            // Turning the how-to off also clears InformationCutinControl's queue. Turning it on
            // leaves the queue unchanged.
            _Flg["DispHowto"] = value;
            if (!value)
            {
                InformationCutinControl.ClearQueue();
            }
            return -1;
        }

        public int IsRMode(string none)
        {
            // The argument is not read; only the recollection-mode state decides the result.
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                return 0;
            }

            return -1;
        }

        /// <summary>
        /// ルート判定
        /// </summary>
        public int IsRoute(string route)
        {
            // Route codes are 1 for "law" and 2 for "chaos". Any other route string, or a
            // non-matching route value, returns -1.
            switch (route)
            {
                case "law":
                    if (_userData.gameData.route == 1)
                    {
                        return 0;
                    }
                    break;
                case "chaos":
                    if (_userData.gameData.route == 2)
                    {
                        return 0;
                    }
                    break;
            }
            return -1;
        }

        public bool checkSceneLog(string t)
        {
            return DefaultNodeEventClass.checkSceneLog(t);
        }

        /// <summary>
        /// システム画面で難易度変更を教える処理
        /// </summary>
        public int ConfigAdvSelect(string param)
        {
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode) return -1;

            // Only the "osystem" script is changed here. Entries in _stage.select are matched by
            // position, starting at index 0.
            if (_cuts.fileName.Replace(".xml", "") == "osystem")
            {
                // cinit is the index of sel in the list and is compared with difficulty. For
                // example, difficulty 1 enables the second entry and writes its text into the
                // window message.
                int cinit = 0;
                foreach (var sel in _stage.select)
                {
                    if (cinit == _userData.gameData.difficulty)
                    {
                        sel.enable = true;
                        _stage.window.text = "現在の難易度は" + sel.text + "です。";

                    }
                    else if (cinit == 3)
                    {
                        // The entry at index 3, when it is not the current difficulty, is enabled
                        // only if all three sysClear keys exist and at least one of them is true.
                        // If any key is missing it stays disabled. Other entries are not touched.
                        sel.enable = false;
                        // The casts need bool values stored under these keys.
                        if (_sFlg.ContainsKey("sysClearLaw") && _sFlg.ContainsKey("sysClearTrue") && _sFlg.ContainsKey("sysClearChaos")) sel.enable = (bool)_sFlg["sysClearLaw"] || (bool)_sFlg["sysClearTrue"] || (bool)_sFlg["sysClearChaos"];
                    }
                    cinit++;
                }
            }
            return -1;
        }

        public void OpenAdvSelecter(bool flg, int target, string text)
        {
            // target must be a valid index into _stage.select. Disabling an entry also hides the
            // window's face image.
            if (_stage.select_enable)
            {
                _stage.select[target].enable = flg;

                if (!flg) _stage.window.faceimage_enable = false;
            }
            _stage.window.name = "";
            // The name is always cleared, but the text is replaced only when non-empty, so passing
            // "" keeps the current message.
            if (0 < text.Length) _stage.window.text = text;
        }

        /// <summary>
        /// Returns 0 in three file-specific cases. First, "s0000" with no clears. Second,
        /// "ocontinue" when route is 0, or when there are no clears and gameMode is 1. Third,
        /// "osystem" when param "0" meets difficulty 3 or more, or param "1" meets gameMode 1.
        /// </summary>
        public int UniqueCondition(string param)
        {
            // タイトル時の追加ロードをダメにする
            if (_cuts.fileName.Replace(".xml", "") == "s0000" && _userData.gameData.clear == 0)
            {
                return 0;
            }
            // Continueで初期状態にする
            else if (_cuts.fileName.Replace(".xml", "") == "ocontinue" && (_userData.gameData.route == 0 || (_userData.gameData.clear == 0 && _userData.gameData.gameMode == 1)))
            {
                return 0;
            }
            // ボタンをかけるかの処理
            else if (_cuts.fileName.Replace(".xml", "") == "osystem")
            {
                // ズレ防止
                if (param == "0" && _userData.gameData.difficulty >= 3) return 0;
                else if (param == "1" && _userData.gameData.gameMode == 1) return 0;
            }

            return -1;
        }

        /// <summary>
        /// セーブデータフォルダをADVモードにする
        /// </summary>
        public int setADV(string none)
        {
            // gameMode 1 is the value UniqueCondition tests in its "ocontinue" and "osystem"
            // checks.
            UserDataSet.Save.gameData.gameMode = 1;
            return -1;
        }

        public int setBBG(string none)
        {
            UserDataSet.Save.mapData.headData.structure = "TownMapObjects_DNF13";
            return -1;
        }

        /// <summary>
        /// 難易度設定
        /// </summary>
        public int setDifficulty(int level)
        {
            // difficulty2 is reset to 0 only when the level actually changes. Setting the same
            // level keeps it.
            if (_userData.gameData.difficulty != level)
            {
                _userData.gameData.difficulty = level;
                _userData.gameData.difficulty2 = 0;
            }
            return -1;
        }

        /// <summary>
        /// クリアデータ記録
        /// </summary>
        public int SetClearData(string none)
        {
            // Routes 1, 2 and 3 each set a matching flag in both _Flg and _sFlg. Any other route
            // sets no flag, but the clear count still goes up.
            switch (_userData.gameData.route)
            {
                case 1:
                    _Flg["clearLaw"] = true;
                    _sFlg["sysClearLaw"] = true;
                    break;
                case 2:
                    _Flg["clearChaos"] = true;
                    _sFlg["sysClearChaos"] = true;
                    break;
                case 3:
                    _Flg["clearTrue"] = true;
                    _sFlg["sysClearTrue"] = true;
                    break;
            }
            // UniqueCondition reads this count through its clear == 0 checks.
            _userData.gameData.clear++;

            return -1;
        }
        
        
        public int SetClearDiff(string none)
        {
            // Only routes 1 to 3 record maxima. Any other route returns with the flags unchanged.
            switch (_userData.gameData.route)
            {
                case 1:
                case 2:
                case 3:
                    break;
                default:
                    return -1;
            }

            // Each maximum is created as 0 when absent, then only raised, never lowered. For
            // example, a stored 2 with difficulty 1 stays 2. The (int) casts need boxed int values
            // under these keys.
            if (!_Flg.ContainsKey("clearMaxDiff")) _Flg["clearMaxDiff"] = 0;
            if ((int)_Flg["clearMaxDiff"] < _userData.gameData.difficulty)
            {
                _Flg["clearMaxDiff"] = _userData.gameData.difficulty;
            }
            if (!_Flg.ContainsKey("clearMaxBerserk")) _Flg["clearMaxBerserk"] = 0;
            if ((int)_Flg["clearMaxBerserk"] < _userData.gameData.difficulty2)
            {
                _Flg["clearMaxBerserk"] = _userData.gameData.difficulty2;
            }


            if (!_sFlg.ContainsKey("sysClearMaxDiff")) _sFlg["sysClearMaxDiff"] = 0;
            if ((int)_sFlg["sysClearMaxDiff"] < _userData.gameData.difficulty)
            {
                _sFlg["sysClearMaxDiff"] = _userData.gameData.difficulty;
            }

            if (!_sFlg.ContainsKey("sysClearMaxBerserk")) _sFlg["sysClearMaxBerserk"] = 0;
            if ((int)_sFlg["sysClearMaxBerserk"] < _userData.gameData.difficulty2)
            {
                _sFlg["sysClearMaxBerserk"] = _userData.gameData.difficulty2;
            }

            return -1;
        }
    }
}
