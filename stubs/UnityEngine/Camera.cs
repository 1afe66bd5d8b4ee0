// Stand-in for UnityEngine.Camera and Light (state only, nothing is drawn) and the experimental
// DirectionalLight. Camera.main is the first enabled camera of the loaded scenes, one named "Main Camera"
// first; the viewport conversions are plain perspective math on the camera's transform, field of view and
// the screen's aspect. Written from the game's callers; not Unity's code.
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public sealed class Camera : Behaviour
	{
		[SerializeField] float m_FieldOfView = 60f;
		[SerializeField] CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;

		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
		public CameraClearFlags clearFlags { get { return m_ClearFlags; } set { m_ClearFlags = value; } }

		public static Camera main
		{
			get
			{
				Camera[] all = FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
				return all.FirstOrDefault(c => c.name == "Main Camera") ?? all.FirstOrDefault();
			}
		}

		float HalfHeight(float depth) { return Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * depth; }
		static float Aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeight(local.z), hw = hh * Aspect;
			if (hh == 0f) return new Vector3(0.5f, 0.5f, local.z);
			return new Vector3(0.5f + local.x / (2f * hw), 0.5f + local.y / (2f * hh), local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float hh = HalfHeight(position.z), hw = hh * Aspect;
			var local = new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public sealed class Light : Behaviour
	{
		[SerializeField] float m_Intensity = 1f;
		public float intensity { get { return m_Intensity; } set { m_Intensity = value; } }
	}
}

namespace UnityEngine.Experimental.GlobalIllumination
{
	public struct DirectionalLight { }
}
