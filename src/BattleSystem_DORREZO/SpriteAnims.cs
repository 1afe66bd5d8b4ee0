/*
 * Shows a two-frame sprite animation with a caption. The Play coroutine activates the object,
 * writes the text into its TextAB child and swaps the Image between the first two sprites of
 * image. It keeps swapping until the object is deactivated, which is what Stop does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace BattleSystem_DORREZO
{
    /// <summary>
    /// スプライトアニメーション
    /// </summary>
    public class SpriteAnims: MonoBehaviour
    {
        //=========================================================
        //　メンバ変数
        //=========================================================

        public List<Sprite>	image;


        //=========================================================
        //　メソッド
        //=========================================================


        //--------------------------------------------
        // 再生
        //--------------------------------------------
        public IEnumerator	Play( string txt, int val)
        {
        
            gameObject.SetActive(true);

            // The value is appended only when it is positive: Play("Hit", 3) shows "Hit3", while a
            // value of 0 shows just "Hit".
            transform.Find("TextAB").GetComponent<Text>().text = txt;
            if ( val > 0 )
            {
                transform.Find("TextAB").GetComponent<Text>().text += val.ToString();
            }

            // 繰り返しアニメーション.
            while(gameObject.activeSelf) 
            { 
                // Frame 0 is held for 0.25 s and frame 1 for 0.5 s. The active check runs once per
                // cycle, so after Stop the loop ends by its next check. image needs at least two
                // sprites.
                gameObject.GetComponent<Image>().sprite = image[0];
                yield return new WaitForSeconds(0.25f);
                gameObject.GetComponent<Image>().sprite = image[1];
                yield return new WaitForSeconds(0.5f);
            }

        }

        //--------------------------------------------
        // 停止
        //--------------------------------------------
        public void Stop()
        {
            gameObject.SetActive(false);
        }

    }

}
