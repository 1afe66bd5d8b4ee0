/*
 * The sounds for one cut: voice, back voice, atoms, system sound and BGM entries, a list of
 * effects, and a BGM stop flag. AdventureDataModel replaces the whole object after each displayed
 * cut.
 */
using System;
using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// カットで鳴らす音。
	/// </summary>
	[Serializable]
	public class ViewAudioData
	{
		[Serializable]
		public class SoundData
		{
			public	string	file	= "";				// ファイル ( "voiceaudio/xxx" )
			public	string	tag		= "";				// 話しているキャラクターのタグ
			public	int		channel	= 0;				// ボイスのチャンネル
		}

		public	SoundData		voice		= new SoundData();
		public	SoundData		voiceback	= new SoundData();
		public	List<SoundData>	sound		= new List<SoundData>();
		public	SoundData		atoms		= new SoundData();
		public	SoundData		systemsound	= new SoundData();
		public	SoundData		bgm			= new SoundData();
		public	bool			bgmStop		= false;
	}
}
