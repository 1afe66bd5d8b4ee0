/*
 * Debug overlay for a battle that shows each side's card slots as text, the current commander, the
 * battle loop count and the view's action flag. Callers seed both lists with Init, then update
 * single slots, and every change redraws the whole card line.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class DebugCardCommandListViewer : MonoBehaviour
    {
        [SerializeField] BattleView view;
        [SerializeField] BattleControl ctrl;

        [SerializeField] TextMeshProUGUI text;
        [SerializeField] TextMeshProUGUI round;

        [SerializeField] TextMeshProUGUI isAction;

        /// <summary>
        /// Read on every redraw, so the shown commander is whatever the control holds at that
        /// moment.
        /// </summary>
        int current { get { return ctrl.currentCommander; } }

        List<string> player = new List<string>();
        List<string> enemy = new List<string>();

        public void Init(List<string> p, List<string> e)
        {
            player = p;
            enemy = e;
            View();
        }

        public void SetCardNumber(int s, int i, int c)
        {
            // Side 0 is the player; any other value selects the enemy list.
            if (s == 0)
            {
                // The format keeps literal spaces around one digit placeholder, so 7 becomes " 7
                // ", which is the same width as the " * " placeholder for single-digit cards.
                this.player[i] = c.ToString(" 0 ");
            }
            else
            {
                this.enemy[i] = c.ToString(" 0 ");
            }

            View();
        }

        public void ResetCardNumber(int s, int i)
        {
            if (s == 0)
            {
                this.player[i] = " * ";
            }
            else
            {
                this.enemy[i] = " * ";
            }

            View();
        }

        void View()
        {
            // With player [" 3 ", " * "], this gives "自軍：[ 3 | * ]".
            this.text.text = "自軍：[" + string.Join("|", this.player.ToArray()) + "]\n敵軍：[" + string.Join("|", this.enemy.ToArray()) + "]";
            this.text.text += "\n Current=" + current;
        }

        public void ViewBattleLoop(int r)
        {
            this.round.text = "Loop:" + r.ToString("00");
        }

        public void Update()
        {
            this.isAction.text = "IsAction:" + view.isAction.ToString("00");
        }
    }
}
