// Stand-in for Unity's rendering assets and renderers: Texture, Texture2D, RenderTexture, Sprite, Shader,
// Material, MaterialPropertyBlock, Renderer, SpriteRenderer, MeshRenderer, LineRenderer, Graphics and
// RenderSettings. State only; nothing is drawn. A blank one made with new works. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class Texture : Object
	{
		[SerializeField] int m_Width;
		[SerializeField] int m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}
		/// There is no screen to read: the pixels stay as they are.
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public sealed class RenderTexture : Texture { }

	public sealed class Sprite : Object
	{
		[SerializeField] Texture2D m_Texture;
		[SerializeField] Rect m_Rect;

		public Texture2D texture { get { return m_Texture; } }
		public Rect rect { get { return m_Rect; } }
		public Rect textureRect { get { return m_Rect; } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			// The pivot is dropped; Unity stores it as the sprite's pivot.
			return new Sprite { m_Texture = texture, m_Rect = rect };
		}
	}

	public sealed class Shader : Object { }

	/// Shader properties by name; the main colour is "_Color".
	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object> { { "_Color", Color.white } };
		[SerializeField] Vector2 m_MainTextureOffset;

		/// <summary>
		/// Unity's Material has no parameterless constructor and must be made from a shader or
		/// another material.
		/// </summary>
		public Material() { }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Vector2 mainTextureOffset { get { return m_MainTextureOffset; } set { m_MainTextureOffset = value; } }
		public bool HasProperty(string name) { return properties.ContainsKey(name); }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public float GetFloat(string name) { return properties.TryGetValue(name, out object v) && v is float f ? f : 0f; }
		public void SetColor(string name, Color value) { properties[name] = value; }
		public Color GetColor(string name) { return properties.TryGetValue(name, out object v) && v is Color c ? c : Color.clear; }
	}

	public sealed class MaterialPropertyBlock
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetVector(string name, Vector4 value) { values[name] = value; }
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material m_Material;
		[SerializeField] int m_SortingOrder;
		[SerializeField] string m_SortingLayerName = "Default";
		readonly Dictionary<string, object> block = new Dictionary<string, object>();

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		/// <summary>
		/// Returns the assigned material itself; Unity's getter first copies the shared material
		/// for this renderer, so edits here reach every renderer sharing it but would not in Unity.
		/// </summary>
		public Material material { get { return m_Material; } set { m_Material = value; } }
		public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
		public string sortingLayerName { get { return m_SortingLayerName; } set { m_SortingLayerName = value; } }

		public void GetPropertyBlock(MaterialPropertyBlock properties)
		{
			properties.values.Clear();
			foreach (KeyValuePair<string, object> p in block) properties.values[p.Key] = p.Value;
		}
		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
			block.Clear();
			foreach (KeyValuePair<string, object> p in properties.values) block[p.Key] = p.Value;
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_FlipX;
		[SerializeField] Vector2 m_Size = new Vector2(1f, 1f);

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
		public Vector2 size { get { return m_Size; } set { m_Size = value; } }
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class LineRenderer : Renderer
	{
		[SerializeField] float m_StartWidth = 1f;
		[SerializeField] float m_EndWidth = 1f;
		[SerializeField] List<Vector3> m_Positions = new List<Vector3>();

		public float startWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }
		public float endWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }
		/// <summary>
		/// An index past the end grows the list with zero points; Unity needs positionCount set
		/// first and rejects such an index.
		/// </summary>
		public void SetPosition(int index, Vector3 position)
		{
			while (m_Positions.Count <= index) m_Positions.Add(Vector3.zero);
			m_Positions[index] = position;
		}
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
		public static Light sun { get; set; }
	}
}
