/*
 * Holds two serialized value displays and exposes them read-only to other components. It has no
 * runtime behavior of its own.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;

namespace UnitScene
{
	////
	/// DataStatusを保持する
	///
	public class DataStatusHandler : MonoBehaviour
	{
		[SerializeField] private ValueControl _data1;
		[SerializeField] private ValueControl _data2;

		public ValueControl data1
		{
			get { return _data1; }
		}

		public ValueControl data2
		{
			get { return _data2; }
		}

		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}
	}
}
