// Stand-in for DamageNumbersPro's DamageNumber: Spawn makes a copy of the prefab at a position with a
// number; settings, text and colour are plain state; a spawned number is destroyed when its lifetime has
// passed. Nothing is drawn. Written from the game's callers; not the asset's code.
using System;
using UnityEngine;

namespace DamageNumbersPro
{
	[Serializable]
	public class VelocitySettings
	{
		public float minY;
		public float maxY;
	}

	[Serializable]
	public class TextSettings
	{
		public float size;
	}

	public class DamageNumber : MonoBehaviour
	{
		public float number;
		public float lifetime = 2f;
		public VelocitySettings velocitySettings = new VelocitySettings();
		public TextSettings numberSettings = new TextSettings();
		public TextSettings rightTextSettings = new TextSettings();
		public string rightText = "";
		[SerializeField] Color m_Color = Color.white;
		[NonSerialized] bool spawned;
		[NonSerialized] float age;

		/// A copy of this prefab at position, showing number.
		public DamageNumber Spawn(Vector3 position, float number)
		{
			DamageNumber copy = Instantiate(gameObject, position, transform.rotation).GetComponent<DamageNumber>();
			copy.number = number;
			copy.spawned = true;
			return copy;
		}

		public void SetAnchoredPosition(Transform rectParent, Vector2 anchoredPosition)
		{
			transform.SetParent(rectParent, false);
			((RectTransform)transform).anchoredPosition = anchoredPosition;
		}

		public void SetColor(Color newColor) { m_Color = newColor; }

		void Update()
		{
			if (!spawned) return;
			age += Time.deltaTime;
			if (age >= lifetime) Destroy(gameObject);
		}
	}
}
