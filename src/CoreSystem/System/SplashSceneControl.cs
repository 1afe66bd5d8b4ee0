/*
 * Shows a splash modal set up through static fields filled before the scene opens: an image file,
 * a duration and a sound file. OnOpen locks input, mounts and shows the image, plays the sound,
 * and runs the front view's open motion if there is one. It then unlocks input, waits out the
 * duration with WaitForSecondsSkip, and moves to the node labelled "next".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.SoundManager;

namespace CoreSystem
{
	/// <summary>
	/// <para>スプラッシュ(SplashScene)の制御。ノードの option で画像、表示時間、音が決まる。</para>
	/// <para>画像を出して音を鳴らし、時間が過ぎる(クリックで飛ばす)と次のノードへ進む。</para>
	/// </summary>
	public class SplashSceneControl : ControlBase, IModalStartDelay
	{
		public	static	string	imageFile = "";
		public	static	float	duration = 0f;
		public	static	string	soundFile = "";

		[SerializeField]
		RawImage	_Image;

		void	Start()
		{
			CoreModalControl.Instance.ActiveModal(gameObject);
		}

		public	override	IEnumerator	OnOpen()
		{
			// Input stays locked while the image mounts and the open motion runs, so the wait that
			// follows cannot be skipped before the splash is shown.
			OnlockInput();
			IsShow = true;
			if (!string.IsNullOrEmpty(imageFile))
			{
				yield return AssetLoad.AssetBundleMount(imageFile);
				_Image.texture = AssetLoad.LoadToUnMount<Texture2D>(imageFile);
			}
			if (!string.IsNullOrEmpty(soundFile))
			{
				SoundManager5.Instance.PlaySystem("", soundFile);
			}
			CDebug.Logx(CDEnum.CORE, "SplashSceneControl({0},{1},{2})", imageFile, duration, soundFile);
			if (_FrontView != null)
			{
				yield return _FrontView.OpenMotion();
			}
			OnUnlockInput();
			yield return new WaitForSecondsSkip(duration);
			CoreModalControl.Instance.RestorModalGoNode("next");
		}

		public	override	IEnumerator	OnClose()
		{
			IsShow = false;
			OnlockInput();
			if (_FrontView != null)
			{
				yield return _FrontView.CloseMotion(0.5f, 0f);
			}
		}

		public	override	void	OnKeyUpdate()
		{
		}
	}
}
