/*
 * Wraps a slider as a float setting: OnChanged, fed the slider's value, stores it in select and
 * reports it with the object name through _OnChanged, while SetSelect pushes a value back to the
 * slider without reporting. Hovering shows help text, from TextResource when _file is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

namespace CoreSystem.Expander
{
	public class SliderSelector : MonoBehaviour, IPointerEnterHandler {
		public float select = 0;

		[SerializeField]
		private SliderExpander _sliderButton;

		[SerializeField]
		private TextMeshProUGUI _HelpText;

		[SerializeField]
		private string _HelpMess;

		[SerializeField]
		private ButtonSelectorEvent _OnChanged;

		public SliderExpander Slider { get { return _sliderButton; } }

		public string HelpMess {
			get {
				return _HelpMess;
			}
			set {
				_HelpMess = value;
			}
		}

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

		public void OnPointerEnter(PointerEventData eventData) {
			if (!string.IsNullOrEmpty(_file)) {
				_HelpText.text = TextResource.Get(_file, _name, true); 
				return;
			}
			_HelpText.text = _HelpMess;
		}

		public void OnChanged(float f) {
			SetSelect(f);
			SetChanged();
		}

		public void SetChanged() {
			_OnChanged.Invoke(gameObject.name, select);
		}

		public float GetSelect() {
			return select;
		}

		/// <summary>
		/// Stores the value first, then writes it to the slider so the slider shows select.
		/// </summary>
		public void SetSelect(float f) {
			select = f;
			_sliderButton.ButtonTarget.value = select;
		}
	}
}
