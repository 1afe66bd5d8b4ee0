/*
 * Tracks which enemy is targeted and draws a single marker over it, using a fixed x for each enemy
 * slot from markerPositionX. Clicking a living enemy's slot stores its index in target and moves
 * the marker there at once. SetTargetMarker only stores the index, and ViewTargetMarker draws it
 * later. The class also shows or hides each slot's name-plate button from the slot's StatusControl
 * flags, toggles the slots' Button components and slides the whole group between two heights.
 */
using System.Collections.Generic;
using SkillConfig;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class EnemyStatusGroupControl : MonoBehaviour
    {
        [SerializeField] private BattleView view;
        private readonly List<int> markerPositionX = new List<int> { 0, -420, 420, -210, 210 };
        private readonly int markerPositionY = 0;

        private readonly List<int> fieldPostionY = new List<int> { 30, 0};
        [SerializeField] private GameObject targetMarker;

        [SerializeField]
        private List<GameObject> enemyStatusList;

        /// <summary>
        /// -1 means no target. A slot index from 0 to 4 must be set before ViewTargetMarker,
        /// because -1 is not a valid index into markerPositionX.
        /// </summary>
        public int target = -1;

        public void HideTargetMark()
        {
            this.HideTargetMarker();
        }
        public void SetNamePlate(int n)
        {
            // A slot that is empty or dead loses its name-plate button, and every other slot shows
            // it.
            if (enemyStatusList[n].GetComponent<StatusControl>().NULL || enemyStatusList[n].GetComponent<StatusControl>().DEATH)
            {
                enemyStatusList[n].GetComponent<StatusControl>().HideEnemyNamePlateButton();
            }
            else
            {
                enemyStatusList[n].GetComponent<StatusControl>().ShowEnemyNamePlateButton();
            }
        }
        public void SetTargetMarker(int n)
        {
            target = n;
        }
        public void ViewTargetMarker()
        {
            this.ViewSetTargetMarker();
        }
        public void BattlingFieldMovePositon(int i)
        {
            // Index 0 moves the group to y 30 and index 1 to y 0, over view.xWait seconds.
            GetComponent<RectTransform>().DOAnchorPosY(fieldPostionY[i], 1f * view.xWait);
        }
        //当たり判定に触れた場合、ターゲットが選択される
        public void OnSelectTarget(ButtonEventData b)
        {
            // Clicks on a dead enemy are ignored, and the current target and marker stay as they
            // were.
            if (enemyStatusList[b.buttonIndex].GetComponent<StatusControl>().DEATH)
            {
                return;
            }
            CDebug.Logx(CDEnum.BTL,$"OnSelectTarget({b.buttonIndex})");
            SoundManager5.Instance.PlaySystem("", "effectaudio/SE0850_systemse_06", 0f);
            target = b.buttonIndex;
            this.ViewSetTargetMarker();
        }
        private void HideTargetMarker()
        {
            targetMarker.GetComponent<Image>().enabled = false;
        }
        private void ViewSetTargetMarker()
        {
            CDebug.Logx(CDEnum.BTL,$"マーカー表示：target={target} / ");

            targetMarker.GetComponent<RectTransform>().anchoredPosition = new Vector2(markerPositionX[target], markerPositionY);
            targetMarker.GetComponent<Image>().enabled = true;

        }
        public void SwitchEnableCommonButtons(bool sw)
        {
            for (int i = 0; i < enemyStatusList.Count; i++)
            {
                if (!enemyStatusList[i].IsNull())
                {
                    // Switching off the Button component stops the slot from taking clicks while
                    // it stays visible.
                    enemyStatusList[i].GetComponent<Button>().enabled = sw;
                }
            }
        }
    }
}
