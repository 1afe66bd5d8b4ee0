/*
 * Battle-screen helpers for effects, cut-ins and status icons. EffectData serves particle prefabs
 * from a static cache keyed by name, or a placeholder prefab when particles are turned off in the
 * options. SetSortingOrder pushes one sorting order onto a prefab root and onto every descendant,
 * which GetAll collects recursively. AbnormalIcon binds a skill to an icon, drawing its counter
 * text and toggling a help panel. AnimationEvent keeps flags that animation events raise, and
 * CutinOffset derives a cut-in position from a unit's data offset.
 */
using System.Collections.Generic;
using UnityEngine;
using SkillConfig;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem;
using DataSet;
using FunctionSets;
using TMPro;
using UnityEngine.Video;

namespace BattleSystem_DORREZO
{
	public class AbnormalIcon : MonoBehaviour
	{
		public Image image;
		public Text comment;
		public GameObject panel;
		public Text help;
		public string helpText;
		public SkillConfig.SkillBase sk;
		// Start is called before the first frame update
		void Start()
		{
			
		}

		/// <summary>
		/// Create supplies the panel that OnEnter, OnExit and OnTouch toggle, and draws the count
		/// as soon as the skill is set.
		/// </summary>
		public void Create(SkillConfig.SkillBase skill, GameObject p, Text t)
		{
			sk = skill;
			SetCount();
			panel = p;
			help = t;
		}
		public void OnEnter()
		{

			panel.SetActive(true);
		}
		public void OnExit()
		{

			panel.SetActive(false);
		}
		public void OnTouch()
		{
			if (panel.activeSelf)
			{
				OnExit();
			}
			else
			{
				OnEnter();
			}
		}

		public void SetCount()
		{
			if (sk != null)
			{
				// Counts above 100 are drawn blank: a count of 3 shows "3" and 101 shows nothing.
				// A null skill leaves the text as it was.
				comment.text = sk.count > 100 ? "" : sk.count.ToString();
			}
		}
		// Update is called once per frame
		void Update()
		{
			
		}
	}
	/// <summary>
	/// Holds flags raised by animation events and polled elsewhere; ResetEvent clears isShoot,
	/// while nothing in this class clears isAttack.
	/// </summary>
	public class AnimationEvent : MonoBehaviour
	{
		[HideInInspector]
		public bool isShoot;
		
		public void SetAttackEnd()
		{
			isAttack = true;
		}
		
		public void SetEvent()
		{
			isShoot = true;
		}

		public void ResetEvent()
		{
			isShoot = false;
		}

		public bool isAttack = false;
	}
	public class CutinLaser : MonoBehaviour
	{
		public List<RawImage> image;
		public void Init()
		{
			image[0].color = new Color(0.7411765f, 0.2627451f, 0.8745098f);
			image[1].color = new Color(0.7411765f, 0.2627451f, 0.8745098f);
		}
	}
	public static class CutinOffset
	{
		public static List<int> GetOffset(string fn)
		{
			// The x value is copied from the unit's offset and the y value is lowered by 150, so a
			// unit offset of (10, 200) gives (10, 50).
			List<int> os = DataSetDef.SetInitialize<int>(2, 0);
			UnitDataSet ud = LDUnitDataSet.Instance.Find(a => a.id == fn);
			os[0] = ud.offset[0];
			os[1] = ud.offset[1] - 150;
			
			return os;
		}
	}
	public class DivisionSwitchController : MonoBehaviour
	{
		public List<Image> icons;
		// Start is called before the first frame update
		void Start()
		{
        
		}

		// Update is called once per frame
		void Update()
		{
        
		}

		/// <summary>
		/// Sprites map to icons by index, so ic must hold at least as many sprites as there are
		/// icons.
		/// </summary>
		public void SetIconImage(List<Sprite> ic)
		{
			for (int i = 0; i < icons.Count; i++)
			{
				icons[i].sprite = ic[i];
			}
		}
	}
	public class EffectData : MonoBehaviour
	{
		public List<Transform> unit;
		public List<GameObject> effects;
		public List<int> level;

		public static GameObject CheckEffectCache(string fn)
		{
			// With particles turned off, every request gets the placeholder prefab and nothing is
			// cached.
			if (!OptionSaveSet.Save.battleOption.particle)
			{
				return AssetLoad.Resource<GameObject>("EmptyEffect");
			}
			
			// Unity's implicit bool conversion turns a null Find result into false. Lookup is by
			// object name, so a prefab loaded once under a given name is reused from then on.
			bool f = effectCache.Find(a => a.name == fn);
			Debug.Log("エフェクトキャッシュチェック：" + f);
			GameObject obj;
			if (f)
			{
				obj = effectCache.Find(a => a.name == fn);
			}
			else
			{
				obj = AssetLoad.Resource<GameObject>("Particle/" + fn);
				SetEffectCache(obj);
			}

			return obj;
		}

		private static void SetEffectCache(GameObject obj)
		{
			bool f = effectCache.Find(a => a == obj);
			if (!f)
			{
				effectCache.Add(obj);
			}
		}

		public static List<GameObject> effectCache = new List<GameObject>();

		public EffectData()
		{
			List<int> l = new List<int>();
			l.Add(2);
			l.Add(7);
			l.Add(12);
			l.Add(2);
			l.Add(7);
			l.Add(12);
			l.Add(2);
			l.Add(7);
			l.Add(12);
			l.Add(2);
			l.Add(7);
			l.Add(12);
			level = l;
		}


		/// <summary>
		/// Maps a position index from 0 to 5 to a base sorting order. Index 2 gives -15, and the
		/// SetSortingOrder overloads add 1 to get -14. Any index outside 0 to 5 throws.
		/// </summary>
		public static int LevelOrder(int u)
		{
			List<int> s = new List<int>();
			s.Add(-55);
			s.Add(-35);
			s.Add(-15);
			s.Add(-45);
			s.Add(-25);
			s.Add(-5);
			return s[u];
		}
		public static int SetSortingOrder(int orderNumber , GameObject effects)
		{
            return SetSortingOrder(LevelOrder(orderNumber) + 1, effects, false);
		}

		/// <summary>
		/// A positive standby is used as the order as it is; zero or below falls back to
		/// LevelOrder(orderNumber) + 1.
		/// </summary>
		public static int SetSortingOrder(int orderNumber, GameObject effects, int standby = -1)
		{
			return SetSortingOrder(standby > 0? standby : LevelOrder(orderNumber) + 1, effects, false);
		}

		public static int SetSortingOrder(int orderNumber, GameObject effects, bool setLayerUI = false)
		{
			if (effects.GetComponent<ParticleSystem>() && effects.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>())
			{
				effects.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = orderNumber;
			}

			// GetAll does not include the root, so the root's renderer is set separately above.
			var allChildren = effects.GetAll();
			foreach (var child in allChildren)
			{
				if (child.GetComponent<ParticleSystem>() && child.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>())
				{
					child.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = orderNumber;
				}

				if (setLayerUI == true)
				{
					child.layer = LayerMask.NameToLayer("UI");
				}
			}

			return orderNumber;
		}
	}
	public static class GetAllChildren {
       
		public static List<GameObject> GetAll(this GameObject obj) {
			List<GameObject> allChildren = new List<GameObject>();
			GetChildren(obj, ref allChildren);
			return allChildren;
		}
       
		public static void GetChildren(GameObject obj, ref List<GameObject> allChildren) {
			// GetComponentInChildren checks the object itself first, so this is obj's own
			// Transform. Children are added depth-first, each one before its own descendants.
			Transform children = obj.GetComponentInChildren<Transform>();
			if (children.childCount == 0) return;
			foreach (Transform child in children) {
				allChildren.Add(child.gameObject);
				GetChildren(child.gameObject, ref allChildren);
			}
		}
	}
}
