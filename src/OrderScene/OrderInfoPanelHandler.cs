/*
 * Shows a mission's rule details in a sub panel: difficulty, special-condition text, two resource
 * values, up to five special entries with icons, and the win conditions. A null mission hides the
 * panel through ViewClear, and any non-null mission shows it again.
 */
using FunctionSets;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;

namespace OrderScene
{
    public class OrderInfoPanelHandler : CoreMonoBehaviour
    {
        [SerializeField]
        [SetComponent("panel")]
        private GameObject _panel;

        [SerializeField]
        [SetComponent("panel/difficulty")]
        private ValueControl _difficulty;
        [SerializeField]
        [SetComponent("panel/limiticon")]
        private ValueControl _limiticon;
        [SerializeField]
        [SetComponent("panel/reward")]
        private ValueListControl _reward;
        [SerializeField]
        [SetComponent("panel/special")]
        private ValueListControl special;
        [SerializeField]
        [SetComponent("panel/winConditions")]
        private ValueControl _winConditions;

        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void ViewData(MissionsData sd)
        {
            if (sd != null)
            {
                _panel.SetActive(true);
                if (_difficulty != null)
                {
                    _difficulty.value1 = sd.difficulty;
                }

                if (_limiticon != null)
                {
                    _limiticon.text = sd.spConditions;

                }

                if (_reward != null)
                {
                    // Exactly two entries are written, so both resource and the list need at least
                    // two items.
                    for (int i = 0; i < 2; i++)
                    {
                        _reward[i].value1 = (sd.resource[i]);
                    }
                }

                if (special != null)
                {
                    // Slot i is shown only when the mission has an i-th special entry. For
                    // example, with three entries, slots 0 to 2 get a value and an icon loaded by
                    // the entry's image name, and slots 3 and 4 are hidden.
                    for(int i = 0; i < 5; i++)
                    {
                        bool valid = i < sd.special.Count;

                        special[i].gameObject.SetActive(valid);
                        if (valid)
                        {
                            special[i].value1 = sd.special[i].value;
                            special[i].targetImage.sprite = AssetLoad.Load<Sprite>(sd.special[i].image);
                        }

                    }
                }

                if (_winConditions != null)
                {
                    _winConditions.text = sd.winConditions;

                }
            }
            else
            {
                ViewClear();
            }

        }

        public void ViewClear()
        {
            // Only the panel object is hidden. Field values stay and are overwritten on the next
            // ViewData.
            _panel.SetActive(false);


        }



    }
}
