/*
 * Shows one result entry: SetImage displays the given sprite or hides the Image when IsNull()
 * reports none, and SetName writes the text of the TextMeshProUGUI on the same object.
 */
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem_DORREZO
{
    public class ResultItemControl : MonoBehaviour
    {
        public Image image;

        public void SetImage(Sprite p)
        {
            if (p.IsNull())
            {
                image.enabled = false;
                return;
            }
            image.sprite = p;
            image.enabled = true;
        }

        public void SetName(string n)
        {
            GetComponent<TextMeshProUGUI>().text = n;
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
