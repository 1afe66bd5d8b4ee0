/*
 * Resets the character view by hiding the character and unit detail panels and then restarting the
 * character list's data setup.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.SoundManager;
using UnitScene;


namespace InventScene
{
    public class InventCharaHandler : CoreMonoBehaviour
    {
        [SerializeField, SetComponent("this")] private GameObject _panel;
        [SerializeField, SetComponent("charaList")] private CharaListHandler _charaList;
        [SerializeField, SetComponent("charaInfo2")] private CharaInfo2Handler _charaInfo2;
        [SerializeField, SetComponent("unitInfo2")] private UnitInfoHandler _unitInfo2;
        private void Start()
        { }
        private void Update()
        { }

        public void Show()
        {
            _charaInfo2.OnHide();
            _unitInfo2.OnHide();
            _charaList.StartSetData();
        }
    }
}
