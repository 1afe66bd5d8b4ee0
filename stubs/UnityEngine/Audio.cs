// Stand-in for Unity's AudioClip and AudioSource: no sound is made. A source plays from Play until Stop,
// or until its clip's length has passed in simulated time unless it loops. Not Unity's code.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		[SerializeField] float m_Length = 0f;
		public float length { get { return m_Length; } }
	}

	public sealed class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		[SerializeField] bool m_Loop;
		[SerializeField] float m_Volume = 1f;
		bool playing;
		float startedAt;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = value; } }

		public bool isPlaying
		{
			get
			{
				if (!playing) return false;
				if (m_Loop) return true;
				float length = m_Clip == null ? 0f : m_Clip.length;
				return Time.time - startedAt < length;
			}
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.time;
		}
		public void Stop() { playing = false; }
	}
}
