/*
 * Drives an effect-preview Dropdown. Choosing an entry or pressing repeat routes the index to
 * Play, and the repeat button's label shows the chosen entry's name from effectList. OnSort flips
 * sorter between 0 and 1, relabels the sort button and calls Init. As in the other selectors,
 * CallBackClick clicks the Dropdown open and ChangePosition scrolls its Content to posion * ysize.
 * CameraMotion tweens MainCamera with DOTween.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class DropdownCallback : MonoBehaviour
    {
        /// <summary>
        /// パーティクルインデックス
        /// </summary>
        /// <param name="i"></param>
        /// <param name="n"></param>
        private class ParticleIndex
        {
            public int index;
            public string name;

            public ParticleIndex(int i, string n)
            {
                index = i;
                name = n;
            }
        }

        public GameObject particle;               // エフェクト
        public List<GameObject> sprite;             // キャラクタースプライト
        public GameObject repeat;                   // リピート
        public GameObject sort;                     // アルファベット順
        public GameObject model;                   // エフェクトモデルカメラ
        /// <summary>
        /// Last chosen option; OnRepeat plays it again.
        /// </summary>
        private int index;                          // 現在のインデックス位置
        private int posion;                         // スクロール位置
        private int sorter;                         // スットするフラグ
        private float ysize =20.0f;                         // Yサイズ

        private List<GameObject> effectList;               // 初期状態のリストイン情報
        private GameObject MainCamera;              // メインカメラ
        private List<ParticleIndex> px;             // パーティクルのインデックス情報


        private void Start()
        {
        }

        public void Init()
        {

        }

        /// <summary>
        /// Stores the option in index for OnRepeat and computes posion with a 22-row window: with
        /// 30 options and value 25, 25 &gt; 9 gives posion 8 (y = 160), while value 4 keeps posion
        /// 4.
        /// </summary>
        public void OnValueChanged(int result)
        {
            Play(result);
            repeat.transform.Find("Text").GetComponent<Text>().text = effectList[result].name;
            index = result;
            posion = GetComponent<Dropdown>().value > GetComponent<Dropdown>().options.Count - 21 ? GetComponent<Dropdown>().options.Count - 22 : GetComponent<Dropdown>().value;
        }

        public void CallBackClick()
        {
            var pointer = new PointerEventData(EventSystem.current);
            pointer.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.gameObject, pointer, ExecuteEvents.pointerClickHandler);

            // Unlike the other selectors, no earlier ChangePosition run is stopped first; each run
            // ends on its own once Content exists.
            StartCoroutine("ChangePosition");
        }

        private IEnumerator ChangePosition()
        {
            while (true)
            {
                GameObject col = GameObject.Find("Content");
                if (col != null)
                {
                    col.transform.localPosition = new Vector3(col.transform.localPosition.x, posion * ysize, col.transform.localPosition.z);
                    // yield break ends the coroutine right after the move, leaving the loop.
                    yield break;
                }
                else
                {
                    yield return 0;
                }
            }
        }
        public void OnRepeat()
        {
            Play(index);
        }

        public void OnSort()
        {
            // sorter 0 switches to 1 and the button reads Sort(No.); sorter 1 goes back to 0 with
            // Sort(Name). Init is called after either change.
            if (sorter == 0)
            {
                sorter = 1;
                sort.transform.Find("Text").GetComponent<Text>().text = "Sort(No.)";
            }
            else
            {
                sorter = 0;
                sort.transform.Find("Text").GetComponent<Text>().text = "Sort(Name)";
            }
            Init();
        }

        public void Play(int id)
        {

        }

        /// <summary>
        /// Moves the camera to world height y over 0.5 s and turns it to local rotation r over 0.75
        /// s, both easing OutCubic; the two tweens start together.
        /// </summary>
        private void CameraMotion(float y, Vector3 r)
        {
 
            MainCamera.transform.DOMoveY(y, 0.5f).SetEase(Ease.OutCubic);
            MainCamera.transform.DOLocalRotate(r, 0.75f, RotateMode.Fast).SetEase(Ease.OutCubic);
        }
    }
}
