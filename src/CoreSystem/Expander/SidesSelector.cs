/*
 * Single-choice selector over a row of buttons: the chosen index lives in select, its button is
 * made non-interactable and the others stay clickable. A click on another button plays a tick
 * sound and reports the new index as a float with the object name through _OnChanged. Hovering
 * fills the help text, from TextResource when _file is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using CoreSystem;
using CoreSystem.SoundManager;

namespace CoreSystem.Expander
{
	public class SidesSelector : MonoBehaviour, IPointerEnterHandler {
		public int select = 0;

		[SerializeField]
		private ButtonExpander[] _buttonSelect;

		[SerializeField]
		private TextMeshProUGUI _HelpText;

		[SerializeField]
		private string _HelpMess;

		[SerializeField]
		private ButtonSelectorEvent _OnChanged;

		public ButtonExpander[] ButtonSelect { get { return _buttonSelect; } }

		private SoundResources _soundResources;

		public SoundResources soundResources {
			get {
				// Loaded on first use; a failed load returns null and is retried on the next
				// access.
				if (_soundResources == null) {
					_soundResources = Resources.Load<SoundResources> ("SoundResources");
				}
				return _soundResources;
			}
		}

		[SerializeField]
		private string _file;

		[SerializeField]
		private string _name;
	

		/// <summary>
		/// Gives each button its array position as buttonIndex, which OnSelecter compares with
		/// select.
		/// </summary>
		void Awake() {
			for (int n = 0; n < _buttonSelect.Length; n++) {
				_buttonSelect[n].buttonIndex = n;
			}
		}
		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}

		public void OnSelecter(ButtonEventData ev) {
			// Clicking the already selected button does nothing.
			if (select != ev.buttonIndex) {
				Debug.Log("OnSelect= " + ev.buttonIndex.ToString());
				SoundManager5.Instance.PlaySystem( soundResources.Tick );
				SetSelect(ev.buttonIndex);
				SetChanged();
			}
		}

		public void OnPointerEnter(PointerEventData eventData) {
			Debug.Log("OnHelpSelect");
			if (!string.IsNullOrEmpty(_file)) {
				_HelpText.text = TextResource.Get(_file, _name, true); 
				return;
			}
			_HelpText.text = _HelpMess; 
		}

		public void SetChanged() {
			_OnChanged.Invoke(gameObject.name, (float)select);
		}

		public bool GetSelectBool() {
			return select > 0;
		}

		public int GetSelect() {
			return select;
		}

		public void SetSelect(bool n) {
			if (n) {
				SetSelect(1);
				return;
			}
			SetSelect(0);
		}

		/// <summary>
		/// No range check: a value outside the array leaves every button interactable. It does not
		/// raise _OnChanged; callers use SetChanged for that.
		/// </summary>
		public void SetSelect(int n) {
			select = n;
			for (int i = 0; i < _buttonSelect.Length; i++) {
				_buttonSelect[i].interactable = (i != select);
			}
		}
	}
}
