/*
 * Shows a three-digit round counter made of digit sprites. It pops each digit in turn and can also
 * play a sound and a particle effect.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

namespace BattleSystem_DORREZO
{
public class ViewRoundControl : MonoBehaviour
{
	// 画像
	public List<Sprite>	value;

	// カウンター
	public List<GameObject> counter;

	// エフェクト
	public GameObject effect;


	//--------------------
	// 表示
	public void viewCount(int val, int max, bool se)
	{
		//最大値
		val =  (val > max)?max:val;

		// The value is capped at max and zero-padded, so 7 becomes "007".
		string sval = val.ToString("000");
		int cnt = 0;
		// Each digit scales to 2 and back, with a 0.1 s stagger between digits. The shared cnt
		// advances once per callback, and the callbacks fire in digit order, so the first one
		// draws digit 0.
		for (int i = 0; i < 3; i++)
		{
			DOTween.Sequence()
			.AppendInterval(0.1f * i)
			.Append(counter[i].transform.DOScale(new Vector3(2, 2, 2), 0.25f).SetEase(Ease.Linear).OnComplete(()=>{ChangeSprite(sval, cnt ++);}))
			.Append(counter[i].transform.DOScale(new Vector3(1, 1, 1), 0.25f).SetEase(Ease.Linear))
			;
		}

		if (se)
		{
			CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0589_metalic.03");
			effect.GetComponent<ParticleSystem>().Play();
		}
	}

	//スプライトのチェンジ
	private void ChangeSprite(string str, int i)
	{
					// The digit character picks its sprite from value, so value needs the sprites
					// for 0 to 9 in that order.
					counter[i].GetComponent<Image>().sprite = value[int.Parse(str[i].ToString())];
	}
}
}
