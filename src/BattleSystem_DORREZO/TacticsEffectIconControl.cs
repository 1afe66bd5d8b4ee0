/*
 * Shows one tactic effect as an icon sprite and a text label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;

namespace BattleSystem_DORREZO
{
    public class TacticsEffectIconControl : MonoBehaviour
    {
        //ICON
        public Image	icon;
        public TextMeshProUGUI	text;


        public void CreateIcon(Sprite p)
        {
            this.icon.sprite = p;
        }

        public void CreateText(string s)
        { 
            // Full-width ＝ becomes =, ・ becomes / and & becomes #, so "A＝B・C" shows as "A=B/C".
            this.text.text = s.Replace("＝","=").Replace("・","/").Replace("&","#");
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
