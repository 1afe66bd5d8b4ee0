/*
 * Drives the adventure message window: the name and body TextMeshPro fields, a next-message mark,
 * window and name-plate sprites from an AdvImageObject, and a face image. SetTexts applies a text
 * entry's body, size and colours. SetText turns ";" into line breaks, and SetName caches the
 * speaker name and hides the name plate when the name is empty. SetClear resets the text and its
 * transforms but restores the cached name, so the speaker stays shown across a clear.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using CoreSystem.Expander;
using DG.Tweening;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;
using System;

namespace CoreSystem.AdvSystem
{
    public class WindowHandler : CoreMonoBehaviour
    {
        public TextMeshProUGUI CanvasName
        {
            get
            {
                return m_CanvasName;
            }
        }
        public TextMeshProUGUI CanvasText
        {
            get
            {
                return m_CanvasText;
            }
        }
        [SerializeField, SetComponent("windowImage/NameSize/NameImage/Name")] TextMeshProUGUI m_CanvasName;
        [SerializeField, SetComponent("windowImage/NameSize")] GameObject m_CanvasNameSize;
        [SerializeField, SetComponent("windowImage/Text")] TextMeshProUGUI m_CanvasText;
        [SerializeField, SetComponent("windowImage/MarkImage")] Image m_markImage;

        [SerializeField, SetComponent("windowImage/FaceImageAuto")] CanvasGroup _CanvasFaceImage;
        [SerializeField, SetComponent("FaceCamera/FaceSprite")] MoveHandler _FaceSprite;

        [SerializeField, SetComponent("windowImage")] Image m_CanvasWindowImage;
        [SerializeField, SetComponent("windowImage/NameSize/NameImage")] Image m_CanvasNameImage;



        [SerializeField] AdvImageObject _AdvImageObject;

        void Start()
        {
        }


        /// <summary>
        /// The last name given to SetName, which SetClear writes back into the name field.
        /// </summary>
        private string m_nameCache = "";

        // Update is called once per frame
        void Update()
        {
        }

        /// <summary>
        /// ウィンドウ情報の初期化
        /// </summary>
        public void SetClear()
        {
            m_CanvasText.text = "";
            m_CanvasText.transform.localScale = Vector3.one;
            m_CanvasText.transform.localEulerAngles = Vector3.zero;

            // The cached name is restored rather than cleared, unlike the body text above.
            m_CanvasName.text = m_nameCache;
            m_CanvasName.transform.localScale = Vector3.one;
            m_CanvasName.transform.localEulerAngles = Vector3.zero;

            m_CanvasWindowImage.enabled = true;
            // The window sprite goes back to index 0 only when an image set is assigned.
            if (_AdvImageObject != null) m_CanvasWindowImage.sprite = _AdvImageObject.windowImage[0];
        }

        /// <summary>
        /// 最終メッセージかどうか
        /// </summary>
        public void SetMark(bool b)
        {
            // SetActive is called only when the state actually changes.
            if (m_markImage.gameObject.activeSelf != b) m_markImage.gameObject.SetActive(b);
        }

        /// <summary>
        /// ADVメッセージウィンドウの情報を更新
        /// </summary>
        public void SetTexts(ViewTextData obj, int idx)
        {
            // 設定情報を更新
            if (obj != null)
            {
                // idx selects which of the entry's texts is shown.
                SetText(obj.name, obj.GetText(idx));
                m_CanvasText.fontSize = obj.textsize;
                m_CanvasText.color = obj.textcolor.ToColor();
                m_CanvasName.color = obj.namecolor.ToColor();
            }
        }

        public void SetText(string nam, string txt)
        {
            // For example, "a;b" is shown as "a" and "b" on two lines.
            m_CanvasText.text = txt.Replace(";", "\n");
            SetName(nam);
        }

        public void SetName(string nam)
        {
            m_nameCache = nam;
            // A null or empty name hides the whole name-plate group.
            m_CanvasNameSize.SetActive(!string.IsNullOrEmpty(m_nameCache));
            m_CanvasName.text = m_nameCache;
        }

        public void SetColor(Color c)
        {
            m_CanvasText.color = c;
            m_CanvasName.color = c;
        }

        /// <summary>
        /// ウィンドウ画像のタイプ
        /// </summary>
        public void SetWindowImage(int fn)
        {
            // An fn at or past the sprite count is ignored, leaving the current window sprite.
            if (_AdvImageObject.windowImage.Length > 0 && fn < _AdvImageObject.windowImage.Length) m_CanvasWindowImage.sprite = _AdvImageObject.windowImage[fn];
        }

        public void SetNamePlateImage(int fn)
        {
            if (_AdvImageObject != null && _AdvImageObject.namePlate.Length > 0 && fn < _AdvImageObject.namePlate.Length) m_CanvasNameImage.sprite = _AdvImageObject.namePlate[fn];
        }


        public void SetWindowAlpha(float al)
        {
            // Both images are tinted white with the given alpha, replacing any earlier tint.
            m_CanvasWindowImage.color = new Color(1, 1, 1, al);
            m_CanvasNameImage.color = new Color(1, 1, 1, al);
        }

        public void SetFaceImageEnable(bool en)
        {
            _CanvasFaceImage.gameObject.SetActive(en);
        }
        public void SetAutoFaceImage( ViewTextData vt)
        {
            ViewImageData data = new ViewImageData();
            data.image = vt.face.image;
            data.addimage = vt.face.addimage;

            // x is multiplied by z before z is set to 1, folding the depth factor into the
            // horizontal position.
            data.transform.position.x *= data.transform.position.z;
            data.transform.position.z = 1;
            data.enable = true;
            _FaceSprite.updateSpriteData(data, true, false);
        }
    }
}
