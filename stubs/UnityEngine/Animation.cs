// Stand-in for Unity's Animator, RuntimeAnimatorController and ParticleSystem: parameters and play state
// kept as plain state; nothing is animated or emitted. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }

	public sealed class Animator : Behaviour
	{
		[SerializeField] RuntimeAnimatorController m_Controller;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		/// <summary>
		/// A trigger stays true here, whereas Unity's Animator resets it once a transition consumes
		/// it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
	}

	public sealed class ParticleSystem : Component
	{
		public struct MainModule
		{
			readonly ParticleSystem system;
			internal MainModule(ParticleSystem system) { this.system = system; }
			public bool loop { get { return system.m_Loop; } set { system.m_Loop = value; } }
		}

		[SerializeField] bool m_Loop = true;
		bool playing;

		public MainModule main { get { return new MainModule(this); } }
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}
}
