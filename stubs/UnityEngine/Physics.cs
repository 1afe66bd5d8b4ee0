// Stand-in for Unity's physics types that the game names: Collider, BoxCollider, Collision, Ray,
// RaycastHit, Physics (there is no physics world, so a raycast hits nothing) and LayerMask (the built-in
// layer names). Not Unity's code.
namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public sealed class BoxCollider : Collider { }

	public class Collision { }

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName)
		{
			int i = System.Array.IndexOf(builtIn, layerName);
			// Only built-in names resolve; Unity also knows the project's named layers.
			return string.IsNullOrEmpty(layerName) ? -1 : i;
		}
	}
}
