/*
 * Plays BGM, sound effects, system sounds, voices, ambient sounds and video through one persistent
 * object. That object has a separate AudioSource for each channel and a VideoPlayer. The Instance
 * getter creates it on demand, and Awake registers the first copy and removes any later duplicate
 * component. Calls that take a file name run a coroutine that mounts the asset bundle, loads the
 * clip, and hands it to the channel after an optional delay; calls that take a clip play at once.
 * BGM loops and remembers its file name so that a Restor request can keep the same track going,
 * while the other channels play once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Video;

namespace CoreSystem.SoundManager
{
	/// <summary>
	/// <para>BGM、効果音、システム音、ボイス、環境音(atoms)、動画の再生。</para>
	/// <para>ファイル名("effectaudio/xxx")で鳴らす時はアセットバンドルをマウントして読み込む。</para>
	/// <para>SoundManager5.Instance がなければ "SoundManager5" を作る(シーンをまたいで残る)。</para>
	/// </summary>
	public class SoundManager5 : MonoBehaviour
	{
		public enum PlayType
		{
			/// <summary>
			/// An int cast through the int overload of PlayBgm that is neither 0 nor 2 is not
			/// Restor, so it restarts the track just like BgmLoop.
			/// </summary>
			BgmLoop = 0,	// 最初からループ再生
			Restor = 2,		// 同じBGMが鳴っていればそのまま続ける
		}

		static	SoundManager5	_instance;

		AudioSource	_bgm;
		AudioSource	_sound;
		AudioSource	_system;
		AudioSource	_voice;
		AudioSource	_atoms;
		VideoPlayer	_videoPlayer;
		string		_bgmName = "";

		public	static	SoundManager5	Instance
		{
			get
			{
				if (_instance == null)
				{
					// AddComponent runs Awake straight away, and Awake sets _instance, so the
					// return below already gives the new component.
					GameObject go = new GameObject("SoundManager5");
					// DontDestroyOnLoad keeps all the sources and the video player alive across
					// scene loads.
					DontDestroyOnLoad(go);
					go.AddComponent<SoundManager5>();
				}
				return _instance;
			}
		}

		public	VideoPlayer	videoPlayer
		{
			get { return _videoPlayer; }
		}

		void	Awake()
		{
			// A second SoundManager5 removes only its own component, not its GameObject, and
			// leaves the first instance in charge.
			if (_instance != null && _instance != this)
			{
				Destroy(this);
				return;
			}
			_instance = this;
			_bgm = AddSource("Bgm");
			_sound = AddSource("Sound");
			_system = AddSource("System");
			_voice = AddSource("Voice");
			_atoms = AddSource("Atoms");
			GameObject video = new GameObject("Video");
			video.transform.SetParent(transform, false);
			_videoPlayer = video.AddComponent<VideoPlayer>();
			CDebug.Logx(CDEnum.CORE, "SoundManager5.Awake");
		}

		/// <summary>
		/// Each channel is a child GameObject with its own AudioSource, so stopping one channel
		/// leaves the others playing.
		/// </summary>
		AudioSource	AddSource(string n)
		{
			GameObject go = new GameObject(n);
			go.transform.SetParent(transform, false);
			return go.AddComponent<AudioSource>();
		}

		//---------------------------------------------------------------------------
		// BGM
		//---------------------------------------------------------------------------
		public	void	PlayBgm(string file)
		{
			// The lambda runs once the coroutine has mounted and loaded the file. The current BGM
			// keeps playing until then, and an empty file name plays nothing.
			StartCoroutine(LoadPlay(file, 0f, clip => PlayBgm(clip, file, PlayType.BgmLoop, 0f)));
		}

		public	void	PlayBgm(AudioClip clip, bool restor)
		{
			// Here the name kept for Restor comes from the clip's name; a null clip stores an
			// empty name.
			PlayBgm(clip, clip != null ? clip.name : "", restor ? PlayType.Restor : PlayType.BgmLoop, 0f);
		}

		public	void	PlayBgm(AudioClip clip, string file, int type, float fade)
		{
			PlayBgm(clip, file, (PlayType)type, fade);
		}

		public	void	PlayBgm(AudioClip clip, string file, PlayType type, float fade)
		{
			// The current track is kept only for Restor with the same name while it is still
			// playing. For example, Restor of "a" while "a" plays returns here, but after StopBgm
			// has cleared the name, it restarts. fade is only logged; the switch happens at once.
			if (type == PlayType.Restor && _bgmName == file && _bgm.isPlaying)
			{
				CDebug.Logx(CDEnum.CORE, "SoundManager5.PlayBgm({0}) continue", file);
				return;
			}
			_bgmName = file;
			_bgm.Stop();
			_bgm.clip = clip;
			_bgm.loop = true;
			_bgm.Play();
			CDebug.Logx(CDEnum.CORE, "SoundManager5.PlayBgm({0},{1},{2})", file, type, fade);
		}

		public	void	StopBgm()
		{
			StopBgm(0f);
		}

		public	void	StopBgm(float fade)
		{
			_bgm.Stop();
			// Clearing the name makes a later Restor request for the same file start it again.
			_bgmName = "";
			CDebug.Logx(CDEnum.CORE, "SoundManager5.StopBgm({0})", fade);
		}

		//---------------------------------------------------------------------------
		// 効果音
		//---------------------------------------------------------------------------
		public	void	PlaySound(string tag, string file)
		{
			PlaySound(tag, file, 0f);
		}

		public	void	PlaySound(string tag, string file, float delay)
		{
			// tag is not read by this method, nor by the other PlaySound and PlaySystem overloads.
			StartCoroutine(LoadPlay(file, delay, clip => Play(_sound, clip, file)));
		}

		public	void	PlaySound(string tag, AudioClip clip, float delay)
		{
			StartCoroutine(DelayPlay(_sound, clip, delay));
		}

		//---------------------------------------------------------------------------
		// システム音
		//---------------------------------------------------------------------------
		public	void	PlaySystem(AudioClip clip)
		{
			// This plays straight away with no load step; a null clip is only logged.
			Play(_system, clip, "");
		}

		public	void	PlaySystem(string file)
		{
			PlaySystem("", file, 0f);
		}

		public	void	PlaySystem(string tag, string file)
		{
			PlaySystem(tag, file, 0f);
		}

		public	void	PlaySystem(string tag, string file, float delay)
		{
			StartCoroutine(LoadPlay(file, delay, clip => Play(_system, clip, file)));
		}

		//---------------------------------------------------------------------------
		// ボイス
		//---------------------------------------------------------------------------
		public	void	PlayVoice(AudioClip clip, string file)
		{
			PlayVoice(clip, file, true, 0);
		}

		/// stop: 鳴っているボイスを止めてから鳴らす
		public	void	PlayVoice(AudioClip clip, string file, bool stop, int ch)
		{
			// ch is not read here; every voice goes through the single _voice source.
			if (stop)
			{
				_voice.Stop();
			}
			Play(_voice, clip, file);
		}

		//---------------------------------------------------------------------------
		// 停止
		//---------------------------------------------------------------------------
		/// BGM 以外の音を止める
		public	void	StopSoundAll()
		{
			// BGM keeps playing, and the video player is not touched.
			_sound.Stop();
			_system.Stop();
			_voice.Stop();
			_atoms.Stop();
			CDebug.Logx(CDEnum.CORE, "SoundManager5.StopSoundAll");
		}

		public	void	StopAtoms()
		{
			_atoms.Stop();
		}

		//---------------------------------------------------------------------------
		// 動画
		//---------------------------------------------------------------------------
		public	void	PlayVideo(VideoClip clip)
		{
			_videoPlayer.clip = clip;
			_videoPlayer.Play();
			CDebug.Logx(CDEnum.CORE, "SoundManager5.PlayVideo({0})", clip != null ? clip.name : "");
		}

		public	void	PauseVideo()
		{
			_videoPlayer.Pause();
		}

		public	void	StopVideo()
		{
			_videoPlayer.Stop();
		}

		//---------------------------------------------------------------------------
		void	Play(AudioSource src, AudioClip clip, string file)
		{
			// A null clip, for example from a failed load, is logged and skipped, and the source
			// keeps whatever it was playing.
			if (clip == null)
			{
				CDebug.Logx(CDEnum.CORE, "SoundManager5.Play({0}) no clip", file);
				return;
			}
			src.clip = clip;
			// Channels other than BGM never loop.
			src.loop = false;
			src.Play();
			CDebug.Logx(CDEnum.CORE, "SoundManager5.Play({0}:{1})", src.name, string.IsNullOrEmpty(file) ? clip.name : file);
		}

		IEnumerator	DelayPlay(AudioSource src, AudioClip clip, float delay)
		{
			// A delay of 0 or less plays in the same frame the coroutine starts.
			if (delay > 0f)
			{
				yield return new WaitForSeconds(delay);
			}
			Play(src, clip, "");
		}

		/// ファイル名の音をマウントして読み込み、delay 秒後に渡す
		IEnumerator	LoadPlay(string file, float delay, System.Action<AudioClip> play)
		{
			if (string.IsNullOrEmpty(file))
			{
				yield break;
			}
			// Waits for the bundle mount to finish before loading the clip from it.
			yield return AssetLoad.AssetBundleMount(file);
			AudioClip clip = AssetLoad.LoadToUnMount<AudioClip>(file);
			// The delay counts from after loading, so the load time adds to it.
			if (delay > 0f)
			{
				yield return new WaitForSeconds(delay);
			}
			play(clip);
		}
	}
}
