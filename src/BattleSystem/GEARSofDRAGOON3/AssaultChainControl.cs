/*
 * Shows a cut-in of two to five images and a title. Init loads each image's sprite from an asset
 * bundle, parks the images above or below the screen at x offsets chosen by their count, and parks
 * the title to the right. Move builds a DOTween sequence that slides everything in, plays voices,
 * slides everything out, fades the images and finally clears isShow. View does the same moves
 * instantly around a one-second wait. ResetPosition hides the images and restores their alpha, so
 * the next Init starts from an opaque, off-screen state. isCreate is true only while Init is
 * loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleSystem;
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem.GEARSofDRAGOON3
{
	public class AssaultChainControl : MonoBehaviour
	{
		/// <summary>
		/// X offsets for each image count, 256 apart and centred on 0. With three images they sit
		/// at -256, 0 and 256.
		/// </summary>
		List<int> R2 = new List<int> { -128, 128 };
		List<int> R3 = new List<int> { -256, 0, 256 };
		List<int> R4 = new List<int> { -384, -128, 128, 384 };
		List<int> R5 = new List<int> { -512,-256,0, 256, 512 };

		[SerializeField] BattleView view;
		[SerializeField] GameObject title;
		[SerializeField] List<GameObject> cutinObjects;
		public bool isShow;
		public bool isCreate;

		int isMove;
		int moveCount;

		List<string> voice;

		/// <summary>
		/// moveCount is fn.Count, and cutinObjects needs at least that many entries. A count
		/// outside 2 to 5 matches no switch case, so the images keep whatever position they already
		/// had.
		/// </summary>
		public IEnumerator Init(List<string> fn,List<string> vo)
		{
			isCreate = true;
			voice = vo;
			moveCount = fn.Count;
			for (int i=0; i < moveCount; i++) { 
				isShow = true;
				yield return AssetLoad.AssetBundleMount("battlecutin/" + fn[i]);
				Sprite sp = AssetLoad.Load<Sprite>("battlecutin/" + fn[i]);
				// Each bundle is unmounted right after its sprite is loaded, before the next file
				// is mounted.
				AssetLoad.AssetBundleUnMount("battlecutin/" + fn[i],false);
				cutinObjects[i].GetComponent<Image>().sprite = sp;
				switch (moveCount)
				{
					case 2:
						// Even indexes start 1000 above the centre and odd ones 1000 below, so
						// four images enter alternately from the top and the bottom.
						cutinObjects[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(R2[i], (i%2==1)?-1000: 1000);
						break;
					case 3:
						cutinObjects[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(R3[i], (i % 2 == 1) ? -1000 : 1000);
						break;
					case 4:
						cutinObjects[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(R4[i], (i % 2 == 1) ? -1000 : 1000);
						break;
					case 5:
						cutinObjects[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(R5[i], (i % 2 == 1) ? -1000 : 1000);
						break;
				}
				
				cutinObjects[i].SetActive(true);
			}

			// The title waits at x 900. Move and View bring it to 0, then send it out to -900.
			title.GetComponent<RectTransform>().anchoredPosition = new Vector2(900,0);
			title.SetActive(true);
			isCreate = false;
		}

		IEnumerator PlayVoice( string fn )
		{
			// An empty name plays nothing.
			if (fn.IsEmpty())
			{
				yield break;
			}
			// A name not yet in view.voiceCache is added and its bundle is mounted once. Cached
			// names are loaded without mounting again, so the cache must list only bundles that
			// are already mounted.
			if (view.voiceCache.FindIndex(a => a == fn) == -1)
			{
				view.voiceCache.Add(fn);
				yield return AssetLoad.AssetBundleMount("voiceaudio/" + fn);
			}
			SoundManager5.Instance.PlayVoice(AssetLoad.Load<AudioClip>("voiceaudio/" + fn), "voiceaudio/" + fn, true, 0);
		}
		
		/// <summary>
		/// Instant counterpart of Move: all pieces are placed at y 0, held for one second, then
		/// moved out. It sets no fade and plays no sound.
		/// </summary>
		public IEnumerator View()
		{
			title.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			for (int i = 0; i < moveCount; i++)
			{
				cutinObjects[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(cutinObjects[i].GetComponent<RectTransform>().anchoredPosition.x, 0);
			}
			yield return new WaitForSeconds(1);
			for (int i = 0; i < moveCount; i++)
			{
				cutinObjects[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(cutinObjects[i].GetComponent<RectTransform>().anchoredPosition.x, -1000);
			}
			title.GetComponent<RectTransform>().anchoredPosition = new Vector2(-900, 0);
			isShow = false;
		}

		public void Move()
		{
			Sequence sequence = DOTween.Sequence();

			// Durations scale with view.xWait. The sound effect and voice[0] start when the title
			// starts to move.
			sequence.Append(title.GetComponent<RectTransform>().DOAnchorPosX(0, 0.5f*view.xWait).SetEase(Ease.InCubic).OnStart(
				() =>
				{
					SoundManager5.Instance.PlaySystem("", "effectaudio/ads14_sword_parry_04", 0);
					StartCoroutine(PlayVoice(voice[0]));
				}
			));

			for (int i = 0; i < moveCount; i++)
			{
				// Join runs every image drop together with the title slide, each drop after a 0.15
				// s delay.
				sequence.Join(cutinObjects[i].GetComponent<RectTransform>().DOAnchorPosY(0, 0.25f*view.xWait).SetDelay(0.15f).SetEase(Ease.Linear));
			}
			sequence.AppendInterval(1f);
			sequence.AppendCallback(()=> { 
				// Random.Range with int bounds excludes the maximum. With three voices it picks
				// index 1 or 2, so voice needs at least two entries.
				StartCoroutine( PlayVoice(voice[UnityEngine.Random.Range(1, voice.Count)]));
			});
			// The sequence holds 0.25 s per image before the exit. With four images that is 1 s.
			sequence.AppendInterval(0.25f*moveCount);
			sequence.Append(title.GetComponent<RectTransform>().DOAnchorPosX(-900, 0.5f*view.xWait).SetEase(Ease.OutCubic));
			for (int i = 0; i < moveCount; i++)
			{
				sequence.Join(cutinObjects[i].GetComponent<RectTransform>().DOAnchorPosY(i % 2 == 1 ? -1000 : 1000, 0.15f*view.xWait).SetDelay(0.15f).SetEase(Ease.Linear));
				// Fading to alpha 0 leaves each image transparent until ResetPosition sets its
				// colour back to opaque white.
				sequence.Join(cutinObjects[i].GetComponent<Image>().DOFade(0, 0.5f).SetEase(Ease.Linear));
			}
			sequence.AppendCallback(() => { 
				isShow = false;
			});
		}

		/// <summary>
		/// Walks every entry of cutinObjects, not just moveCount of them.
		/// </summary>
		public void ResetPosition()
		{
			for (int i = 0; i < cutinObjects.Count; i++)
			{
				cutinObjects[i].SetActive(false);
				cutinObjects[i].GetComponent<Image>().color = new Color(1, 1, 1, 1);
			}
			title.GetComponent<RectTransform>().anchoredPosition = new Vector2(900,0);
			title.SetActive(false);
		}
	}
}
