/*
 * Handles one block in a status list. SetData with a StatusData shows the panel, stores the data
 * in the block's ExpanderData and passes it to the image handler, while null clears the data and
 * hides the panel. Selections are passed on to the parent IListBlock.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;

namespace UnitScene
{
    /// <summary>
    /// ステータスリストのブロックをハンドリング
    /// </summary>
    public class UnitListBlockCharaHandler : CoreMonoBehaviour
    {
        [SerializeField] private IListBlock _parent;
        [SerializeField, SetComponent("panel")] private GameObject _panel;
        [SerializeField, SetComponent("panel")] private UnitListBlockImageHandler _unitListBlockImage;
        [SerializeField, SetComponent("this")] private ExpanderData _expanderData;
        public ExpanderData expanderData { get { return _expanderData; } }

        private void Start()
        { }
        private void Update()
        { }

        /// <summary>
        /// StatusDataをセットする
        /// </summary>
        /// <param name="obj"></param>
        public void SetData(FunctionSets.StatusData obj)
        {
            // The expander data and the image handler are each null-checked, so a block without
            // one of them still shows.
            if (obj != null)
            {
                _panel.SetActive(true);
                if (_expanderData != null)
                {
                    _expanderData.Set(obj);
                }
                if (_unitListBlockImage != null)
                {
                    _unitListBlockImage.ViewData(obj);
                }
            }
            else
            {
                // The expander data is cleared before hiding, so an empty block carries no old
                // StatusData.
                if (_expanderData != null) { _expanderData.Clear(); }
                _panel.SetActive(false);
            }
        }
        public void OnSelect(CoreSystem.Expander.ButtonEventData e)
        {
            // The parent decides what a selection does, and this block only forwards the event.
            _parent.OnSelect(e);
        }
    }
}
