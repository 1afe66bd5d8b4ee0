// Stand-in for UnityEngine.Video: a VideoClip has a length and a VideoPlayer (a MonoBehaviour here, so that
// the frame loop steps it) plays it in simulated time, calling loopPointReached at its end (then stopping,
// or starting over if it loops). Nothing is shown. Written from the game's callers; not Unity's code.
namespace UnityEngine.Video
{
	public sealed class VideoClip : Object
	{
		[SerializeField] double m_Length = 0d;
		public double length { get { return m_Length; } }
	}

	public sealed class VideoPlayer : MonoBehaviour
	{
		public delegate void EventHandler(VideoPlayer source);

		[SerializeField] VideoClip m_Clip;
		[SerializeField] bool m_IsLooping;
		bool playing;

		public VideoClip clip { get { return m_Clip; } set { m_Clip = value; time = 0; } }
		public bool isLooping { get { return m_IsLooping; } set { m_IsLooping = value; } }
		public double time { get; set; }
		public bool isPlaying { get { return playing; } }
		public event EventHandler loopPointReached;

		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		public void Stop() { playing = false; time = 0; }

		void Update()
		{
			if (!playing) return;
			time += Time.deltaTime;
			// With no clip the loop point comes at once; Unity plays nothing.
			double length = m_Clip == null ? 0 : m_Clip.length;
			if (time < length) return;
			time = length;
			if (m_IsLooping) time = 0;
			else playing = false;
			loopPointReached?.Invoke(this);
		}
	}
}
