/*
 * Supplies data set 2 of ExtraSceneDatas to ExtraEventHandler and decides for each entry whether
 * it is unlocked. An entry is unlocked when the scene-log check passes for its ident parts, when
 * its first part is "open", or when debug switch 0 is on. GetCount and GetButtonDatas repeat this
 * same test, so the percentage and the shown buttons agree only while both tests stay identical.
 */
using System.Collections.Generic;


using UnityEngine;
using UnityEngine.EventSystems;
using CoreSystem;
using DataSet;
namespace ExtraScene
{
    public class ExtraHHandler : CoreMonoBehaviour, IExtraEventHandler
    {
        [SerializeField, SetComponent("panel")]
        GameObject _panel;
        [SerializeField, SetComponent("this")]
        ExtraEventHandler _ExtraEvent;
        private void Awake()
        {
            // The panel stays hidden until OnShow.
            this._panel.SetActive(false);
        }
        private void Start()
        {
        }

        void Update()
        {

        }
        #region Panel_Event
        public void OnShowHide(bool b)
        {
            if (b) { OnShow(); }
            else { OnHide(); }
        }

        public void OnShow()
        {
            this.IsShow = true;
            List<DataSet.ExtraDataSet> ex = ExtraSceneDatas.Instance.GetData(2);

            int[] n = GetCount(ex);


            // Hands over the data and counts before showing the panel, so the first page is
            // already filled.
            this._ExtraEvent.SetData(ex, n);



            this._panel.SetActive(true);
        }
        public void OnHide()
        {
            this.IsShow = false;
            this._panel.SetActive(false);
        }

        public int[] GetCount(List<ExtraDataSet> ex)
        {
            int[] n = new int[2];
            for (int i = 0; i < ex.Count; i++)
            {
                // The trailing ';' is dropped before splitting, so there is no empty last part:
                // "a;b;" gives [a, b].
                var ss = ex[i].ident.TrimEnd(';').Split(';');
                if (SystemDataSet.Save.advDataControl.CheckSceneLog2(ss) || ss[0] == "open" || CoreSystem.GameDatas.debugSwitch[0]) n[0]++;
                // n[0] counts unlocked entries and n[1] counts all entries.
                n[1]++;
            }
            return n;
        }

        public ButtonDatas GetButtonDatas(int nx, List<DataSet.ExtraDataSet> dat)
        {
            var dd = new ButtonDatas();
            dd.index = nx;
            dd.exData = dat[nx];
            DataSet.ExtraDataSet ex = dat[nx];
            var ss = ex.ident.TrimEnd(';').Split(';');
            dd.ident = ss[0];
            if (SystemDataSet.Save.advDataControl.CheckSceneLog2(ss) || ss[0] == "open" || CoreSystem.GameDatas.debugSwitch[0])
            {
                dd.file = ex.thum;
                dd.name = ex.name;
                dd.view = true;
            }
            else
            {
                dd.file = "";
                dd.name = "";
                dd.view = false;
            }

            dd.now = -1;
            dd.max = 0;

            return dd;
        }

        #endregion
    }
}
