/*
 * Holds the battle stage's scenery object; sets its sprite, plays background music and slides the
 * scenery vertically.
 */
using DG.Tweening;
using CoreSystem;
using UnityEngine;

namespace BattleSystem_DORREZO
{
	/// <summary>
	/// ステージデータ
	/// </summary>
	public class StageData : MonoBehaviour
	{
		//景色
		public GameObject Scenery;
		
		//移動判定
		public bool isMove = false;

		//------------------------------------------

		// 背景設定
		public void CreateStage(Sprite sp, string fn)
		{
			// The sprite takes the file name as its name before it is logged and assigned.
			sp.name = fn;
			
			Debug.Log("背景ファイル:" + sp.name);
			Scenery.GetComponent<SpriteRenderer>().sprite = sp;
		}
		
		//音楽再生
		public void MusicPlay(AudioClip ac)
		{
			Debug.Log("音楽ファイル:" + ac.name);
			CoreSystem.SoundManager.SoundManager5.Instance.PlayBgm(ac,false);
		}
		
		//背景を動かす
		public void StageMove(string mode)
		{
			
			// "out" moves the scenery to world Y 120, and any other string moves it back to 0,
			// both over 0.75 s. isMove is cleared when the move finishes.
			if (mode == "out")
			{
				Scenery.transform.DOMoveY(120, 0.75f, false).OnComplete(() => { isMove =false;}); 
			}else{
				Scenery.transform.DOMoveY(0, 0.75f, false).OnComplete(() => { isMove =false;}); 
			}
		}

	}

}
