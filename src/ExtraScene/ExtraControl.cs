/*
 * Runs the extra scene as a modal. Opening it mounts the "extraimage" asset bundle, reads the
 * extra data sets and refreshes the buttons before the open motion. Closing stops the BGM and
 * plays the close motion. Item clicks either open the "ViewCanvas" image viewer with the images
 * that pass the log check, or jump to a node through CoreModalControl. The static mode and page
 * outlive each instance, so the scene reopens on the last page until ResetScene runs.
 */
using System.Collections;
using System.Collections.Generic;
using DataSet;
using uTools;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Video;
namespace ExtraScene
{

    public enum ExtraMode
    {
        CG, ALL, H, BGM, ETC
    }

    public class ExtraControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// Static, so the chosen mode and page survive closing and reopening the scene;
        /// ExtraEventHandler reads and writes Page.
        /// </summary>
        public static ExtraMode Extramode = ExtraMode.CG;
        public static int Page = 0;
        [SerializeField]private ExtraButtonHandler _ExtraButton = null;
        [SerializeField]private bool _fullopen = false;

        public static void ResetScene()
        {
            Extramode = ExtraMode.CG;
            Page = 0;
        }
		private void Awake()
		{
            // Debug switch 0 makes every entry count as unlocked in the checks of the extra scene.
            if (_fullopen) CoreSystem.GameDatas.SetDebugSwitch(0, true);
		}
		private void Start()
        {
            CoreModalControl.Instance.ActiveModal(this.gameObject);
		}
		void Update()
        {
        }

        public override IEnumerator OnOpen()
        {
            // Opening again while already shown only unlocks input, skipping the bundle mount and
            // the data read.
            if (IsShow)
            {
                OnUnlockInput();

                yield break;
            }
            yield return CoreSystem.AssetLoad.AssetBundleMount("extraimage");
            ExtraSceneDatas.ReadDataSet();
            IsShow = true;
            _ExtraButton.UpdateButton();
            yield return _FrontView.OpenMotion(0.3f, 0.0f);
            OnUnlockInputFirst();
            yield break;
        }

        public override IEnumerator OnClose() {
            IsShow = false;
            OnlockInput();
            SoundManager5.Instance.StopBgm(0.2f);
            yield return _FrontView.CloseMotion(0.2f, 0.0f);

            yield break;
        }

        public override void OnKeyUpdate()
        {
        }

        public void OnViewShow(ButtonEventData ev)
        {

            var dat = ev.expanderData[0].Get<ButtonDatas>();
            if (dat.view)
            {
                // Goes on when the button has a file name or debug switch 0 is on; a locked entry
                // built by ExtraHHandler has an empty file and stops here.
                if (!(string.IsNullOrEmpty(dat.file) && !CoreSystem.GameDatas.debugSwitch[0]))
                {

                    var fs = new List<string>();
                    var af = dat.exData;
                    // Keeps only the images found in the image log, or all of them with the debug
                    // switch; with data [a, b, c] and only b logged, the viewer gets just [b].
                    for (int i = 0; i < af.dataCount; i++)
                    {
                        if (SystemDataSet.Save.advDataControl.CheckImageLog(af.data[i]) || CoreSystem.GameDatas.debugSwitch[0]) fs.Add(af.data[i]);
                    }
                    if (af != null)
                    {
                        OnlockInput();
                        PlaySound(soundResources.Tick);
                        var mc = CoreModalControl.Instance.GetModal<ImageViewerControl>("ViewCanvas");
                        if (mc != null)
                        {

                            mc.Set(fs.ToArray());
                            CoreModalControl.Instance.ActiveModal("ViewCanvas");

                        }
                    }

                }
            }
        }

        public void OnPlayShow(ButtonEventData ev)
        {

            var dat = ev.expanderData[0].Get<ButtonDatas>();
            if (dat.view)
            {
                if (!(string.IsNullOrEmpty(dat.file) && !CoreSystem.GameDatas.debugSwitch[0]))
                {

                    var af = dat.exData;

                    if (af != null)
                    {
                        OnlockInput();
                        PlaySound(soundResources.Tick);
                        // data[1] is read with int.Parse, so a non-numeric entry throws; data[0]
                        // is passed along with that number.
                        CoreModalControl.Instance.RestorModalGoToNode(int.Parse(af.data[1]), af.data[0]);
                    }

                }
            }
        }


    }
}
