/*
 * Fills a TextMeshProUGUI on the same object at Start with text from TextResource, looked up by
 * file, name and split flag. Its helpers copy the stored name to or from the displayed text, the
 * GameObject name and the system clipboard. Each helper calls GetComponent every time, so the
 * object must carry a TextMeshProUGUI.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/TextExpander")]
    [DisallowMultipleComponent]
    public class TextExpander : MonoBehaviour
    {

        //Resourceファイル
        private static string _FileNameCopy = null;

        [SerializeField]
        private string _file = null;
        [SerializeField]
        private string _name = null;
        [SerializeField]
        private bool _split = false;

        void Start()
        {
            // Runs only once at Start, so later SetFile, SetName or SetSplit calls do not refresh
            // the shown text by themselves.
            GetComponent<TextMeshProUGUI>().text = TextResource.Get(this._file, this._name, this._split);
        }

        //名前をテキストに入れる
        public void NameToText()
        {
            GetComponent<TextMeshProUGUI>().text = this._name;
        }
        //テキストを名前に入れる
        public void TextToName()
        {
            TextMeshProUGUI txt = GetComponent<TextMeshProUGUI>();
            // Leading and trailing whitespace of the shown text is dropped before it is stored as
            // the name.
            this._name = txt.text.Trim();
        }
        //名前をテキストに入れる
        public void NameToTextName()
        {
            GetComponent<TextMeshProUGUI>().text = this._name;

            this.gameObject.name = this._name;
        }
        //テキストを名前に入れる
        public void TextToName(string pre)
        {
            TextMeshProUGUI txt = GetComponent<TextMeshProUGUI>();
            // The prefix goes before the trimmed text. Only a non-empty prefix writes the combined
            // name back. For example, prefix "A_" with text " x " gives "A_x" as both name and
            // text.
            this._name = pre + txt.text.Trim();
            if (!string.IsNullOrEmpty(pre))
            {
                txt.text = this._name;
            }
        }

        //名前をクリップ保管する
        public void NameToClip()
        {
            GUIUtility.systemCopyBuffer = _name;
        }


        public void SetName(string tx)
        {
            this._name = tx;
        }

        public string GetName()
        {
            return this._name;
        }


        public void SetFile(string tx)
        {
            this._file = tx;
        }

        public void SetSplit(bool b)
        {
            this._split = b;
        }
    }
}
