/*
 * Debug window hooks that show or hide the test panel and switch Unity's default logger on or off.
 */
using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class DebugWindowControl : MonoBehaviour
    {
        public GameObject tps;
        public GameObject parent;

        private void Start()
        {
        }

        public void SwitchTestPanel(bool b)
        {
            tps.SetActive(b);
        }

        public void SwitchLogs(bool b)
        {
            Debug.unityLogger.logEnabled = b;
        }
    }
}
