/*
 * Set of independent on/off options: select[n] holds each option's state and _button[n] shows it,
 * so both arrays must cover every index used. Changes arrive as a click that flips one option or
 * as a bool for a fixed index. They are stored by SetSelect and reported through _OnChanged as the
 * object name plus index and 1 or 0. Hover and help-select fill the help text, from TextResource
 * when _file is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

namespace CoreSystem.Expander
{
	public class TextToggleSelector : MonoBehaviour, IPointerEnterHandler {
		public bool[] select;

		[SerializeField]
		private ButtonExpander[] _button;

		[SerializeField]
		private TextMeshProUGUI _HelpText;

		[SerializeField]
		private string _HelpMess;

		[SerializeField]
		private ButtonSelectorEvent _OnChanged;

		[SerializeField]
		private string _file;

		[SerializeField]
		private string _name;

	
		// Use this for initialization
		void Start () {
		}

		// Update is called once per frame
		void Update () {
			
		}

		public void OnHelpSelect(ButtonEventData ev) {
			if (!string.IsNullOrEmpty(_file)) {
				_HelpText.text = TextResource.Get(_file, _name, true); 
				return;
			}
			_HelpText.text = _HelpMess;
		}


		public void OnChanged(int n, bool b) {
			SetSelect(n, b);
			SetChanged(n);
		}

		/// <summary>
		/// Flips the stored state of the clicked button's option.
		/// </summary>
		public void OnChanged(ButtonEventData e) {
			OnChanged(e.buttonIndex, !select[e.buttonIndex]);
		}
		
		/// <summary>
		/// Fixed-index entry points for callbacks that pass only a bool, covering indices 0 to 9.
		/// </summary>
		public void OnChanged_0(bool b) {
			OnChanged(0, b);
		}

		public void OnChanged_1(bool b) {
			OnChanged(1, b);
		}

		public void OnChanged_2(bool b) {
			OnChanged(2, b);
		}
		public void OnChanged_3(bool b) {
			OnChanged(3, b);
		}
		public void OnChanged_4(bool b) {
			OnChanged(4, b);
		}
		public void OnChanged_5(bool b) {
			OnChanged(5, b);
		}
		public void OnChanged_6(bool b) {
			OnChanged(6, b);
		}
		public void OnChanged_7(bool b) {
			OnChanged(7, b);
		}
		public void OnChanged_8(bool b) {
			OnChanged(8, b);
		}
		public void OnChanged_9(bool b) {
			OnChanged(9, b);
		}

		public bool GetSelect(int n) {
			return select[n];
		}

		public void SetChanged(int n) {
			// e.g. an object named Sound with option 2 on sends "Sound_2" and 1.
			string sendText = gameObject.name + "_" + n.ToString();
			float sendValue = select[n] ? 1.0f : 0;
			_OnChanged.Invoke(sendText, sendValue);
		}

		public void SetSelect(int n, bool b) {
			select[n] = b;
			_button[n].SetSwapSpriteDisble(!select[n]);
		}

		public void OnPointerEnter(PointerEventData eventData) {
			Debug.Log("OnHelpSelect");
			if (!string.IsNullOrEmpty(_file)) {
				_HelpText.text = TextResource.Get(_file, _name, true);
					return;
			}
			_HelpText.text = _HelpMess;
		}
	}
}
