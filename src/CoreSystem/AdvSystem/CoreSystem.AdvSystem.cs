/*
 * Declares the adventure system's enums: stage statuses numbered from start = 0 to
 * SetViewDataStage = 13, the modes normal, locked and simple, and a left or right side.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem
{
    namespace AdvSystem
    {

        public enum AdvStageStatus
        {

            /// <summary>
            /// start is 0, so it is the default value of any AdvStageStatus field.
            /// </summary>
            start

            , clickWaits //クリック待ち.
            , execViewTxt //ビュー表示待ち.
            , execViewSelector //選択待ち.
            , execAnimePlay //Animator再生.
            , execMovePlay //Move再生.
            , execSoundPlay //SE再生.
            , execTransScene //次の画面へ.
            , snapScreen //画面スナップ
            , sceneSkip //スキップ
            , clickSkip //クリックスキップ
            , autoWaits //オートウェイト
            , CheckDrawViewData
            , SetViewDataStage

        }



        public enum AdvMode
        {
            normal, locked, simple
        }


        public enum SpotSide
        {
            Left, Right
        }
    }
}
