/*
 * Shows a toggleable panel of eleven skill slots filled from a StatusData's used-skill list, and
 * enables drag only on slots that hold a skill. OnShowHide chooses OnOpen or OnClose from whether
 * the panel is currently active, and each keeps IsShow in step with the panel.
 */
using UnityEngine;
using CoreSystem;	//LocalizedTextComponentData
using CoreSystem.Expander;
using UnityEngine.UI;
using FunctionSets;

namespace ItemListInfo {
    public class UsedSkillListHandler : CoreMonoBehaviour
    {
        [SerializeField, SetComponent("panel")] private GameObject _panel;
        [SerializeField, SetComponent("Block{0}",11)] private SkillListBlockHandler[] _blockSetList;

        // Start is called before the first frame update
        void Start()
        {
            
        }
        
        // Update is called once per frame
        void Update()
        {

        }

        public void OnOpen() {
            IsShow = true;
            _panel.SetActive(true);
        }
        public void OnClose() {
            IsShow = false;
            _panel.SetActive(false);
        }

        public void OnShowHide(ButtonEventData e)
        {
            if (_panel.activeSelf) {
                OnClose();
            }
            else {
                OnOpen();
            }
        }

        public void SetData(StatusData sd)
        {
            if (sd != null ) {

                for ( int cn = 0; cn < 11; cn++ ) {

                    var c = _blockSetList[cn].gameObject.GetComponent<DrugExpander>();

                    // Slots beyond usedskilllist's count are cleared and cannot be dragged, and
                    // entries past the eleventh are not shown. Every block must carry a
                    // DrugExpander.
                    if ( cn < sd.usedskilllist.Count ) {
                        _blockSetList[cn].SetData( sd.usedskilllist[cn] );
                        c.enableDrag = true;
                    } else {
                        _blockSetList[cn].SetData(null);
                        c.enableDrag = false;
                    }
                }
            }
            else {
                // A null StatusData clears all eleven slots and turns off drag on each.
                for (int cn = 0; cn < 11; cn++) {
                    _blockSetList[cn].SetData(null);
                    var c = _blockSetList[cn].gameObject.GetComponent<DrugExpander>();
                    c.enableDrag = false;
                }
            }
        }

    }
}
