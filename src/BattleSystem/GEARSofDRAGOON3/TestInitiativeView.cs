/*
 * Shows and hides the initiative panel through UI calls or keys, keeping the initiative flag in
 * step with the panel's active state.
 */
using UnityEngine;
using TMPro;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class TestInitiativeView : MonoBehaviour
    {
        public GameObject initiativeView;
        public TextMeshProUGUI text;
        [HideInInspector]
        public bool initiative = false;
        // Start is called before the first frame update
        void Start()
        {

        }

        public void OnView()
        {
            initiative = true;
            initiativeView.gameObject.SetActive(initiative);
        }

        public void OnHide()
        {
            initiative = false;
            initiativeView.gameObject.SetActive(initiative);
        }
        // Update is called once per frame
        void Update()
        {
            // Either key flips the flag, so it stays in step with OnView and OnHide.
            if (Input.GetKeyDown(KeyCode.End) || Input.GetKeyDown(KeyCode.Backspace))
            {
                initiative = !initiative;
                initiativeView.gameObject.SetActive(initiative);
            }
        }
    }
}
