/*
 * Renders one row of the order list. SetData fills the row's name, category icon, advance limit
 * and difficulty from a mission and stores the mission in its ExpanderData. For null it hides the
 * row and clears the stored data. Select clicks are forwarded to the nearest IListBlock parent,
 * which is found at Start.
 */
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using UnityEngine;
using UnityEngine.UI;

namespace OrderScene
{
    public class OrderListBlockHandler : CoreMonoBehaviour
    {
        [SerializeField]
        private IListBlock _parent;
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel;
        [SerializeField]
        [SetComponent("panel/name")]
        private ValueControl _name;
        [SerializeField]
        [SetComponent("panel/cate")]
        private Image _cate;
        [SerializeField]
        [SetComponent("panel/value")]
        private ValueControl _value;
        [SerializeField]
        [SetComponent("panel/difficulty")]
        private ValueControl _difficulty;
        [SerializeField]
        private OrderImageObject _cates;
        [SerializeField]
        [SetComponent("this")]
        private ExpanderData _expanderData;

        // Start is called before the first frame update
        void Start()
        {
            _parent = GetComponentInParent<IListBlock>();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void SetData(MissionsData obj)
        {
            if (obj != null)
            {
                // OrderInfoReceiver reads this stored data on hover.
                _expanderData.Set(obj);
                // The category is used directly as an index into the sprite list.
                _cate.sprite = _cates.sprites[obj.category];
                _name.text = obj.name;
                _value.text = obj.advanceLimit;
                _difficulty.value1 = obj.difficulty;
                _panel.SetActive(true);
            }
            else
            {
                _expanderData.Set(null);
                _panel.SetActive(false);
            }


        }

        public void OnSelect(ButtonEventData e)
        {
            _parent.OnSelect(e);

        }

        public void OnDoubleClick(ButtonEventData e)
        {

        }
    }
}
