/*
 * Scrolls a RawImage's texture by shifting its uvRect offset every frame, from Play until Stop.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem_DORREZO
{
    /// <summary>
    /// UVスクロール
    /// </summary>
    public class UVScroll : MonoBehaviour
    {
        //メンバ変数

        private bool isPlay = false;

        //スクロールスピード
        private float sx;
        private float sy;
 
        //--------------------------
        // 再生
        //--------------------------
        public void Play(int divi)
        {
            RawImage	ri = this.GetComponent<RawImage>();
            ri.uvRect = new Rect(0, 0, 1, 1);
			
			// divi below 3 scrolls at -1.5 and any other value at 1.5. sy is not set here and
			// keeps 0, so the vertical offset stays 0.
			sx = (divi < 3)?	-1.5f	:	1.5f;

            isPlay = true;

        }

        //--------------------------
        // 停止
        //--------------------------
        public void Stop()
        {
            isPlay = false;
        }

        //--------------------------
        // 実行時、毎回呼ばれる
        //--------------------------
        void Update()
        {
            if (isPlay)
            {
                // Repeat wraps the offset into [0, 1): at Time.time 2.2 with sx -1.5, -3.3 wraps
                // to 0.7. The offset follows Time.time, not the time since Play.
                float ofs = Mathf.Repeat(Time.time * sx, 1.0f);
                float ofs2 = Mathf.Repeat(Time.time * sy, 1.0f);
            	
                Rect uvRect = new Rect(ofs, ofs2, 1, 1);
                GetComponent<RawImage>().uvRect = uvRect;
            }
        }
    }
}
