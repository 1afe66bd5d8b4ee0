/*
 * Exposes a serialized array of GameObjects as an indexable list and gathers components from its
 * entries. When a DropReciever is assigned, Awake adds a new DropReciever to every block and calls
 * Setup on it with the assigned one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;

namespace CoreSystem.Expander
{
	[AddComponentMenu("Core/Value/ValueGameObjectListControl")]
	[DisallowMultipleComponent]
	public class ValueGameObjectListControl : MonoBehaviour
	{
		[SerializeField]
		private GameObject[]	_block = null ;
		[SerializeField]
		private DropReciever		_DropReciever = null ;

		public GameObject[] block
		{
			get {
				return _block ;
			}
		}
		public int Count
		{
			get {
				return _block.Length ;
			}
		}
		public GameObject this[int index]
		{
			get {
				return _block[index];
			}
		}


		void Awake() {
			if(_DropReciever != null) {
				for(int i=0 ; i<_block.Length ; i++)
				{
					DropReciever	o = _block[i].AddComponent<DropReciever>();
					if(o != null) {
						o.Setup(_DropReciever);
					}
				}
			}
		}

		// Use this for initialization
		void Start () {
		}

		public void DrawUpdate()
		{
		}

		public List<T>	GetList<T>()
		{
			List<T> _list = new List<T>();
			for (int i=0; i<_block.Length; i++) {

				// Each block contributes at most one component, the one GetComponent returns for
				// type T.
				T _script = _block[i].GetComponent<T>();
				if(_script!=null) {
					_list.Add(_script);
				}

			}
			return _list ;
		}

		public ValueControl[] GetValueControl()
		{
			// Keeps positions aligned with _block, so a block without a ValueControl leaves null
			// at its index, whereas GetList skips such blocks and returns a shorter list.
			ValueControl[] _list = new ValueControl[_block.Length];
			for (int i=0; i<_block.Length; i++) {

				ValueControl _script = _block[i].GetComponent<ValueControl>();
				if(_script!=null) {
					_list[i] = _script ;
				}

			}
			return _list ;
		}
	}
}
