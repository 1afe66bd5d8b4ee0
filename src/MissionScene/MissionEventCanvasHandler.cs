using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

namespace MissionScene
{
    /// <summary>
    /// Binds the quest title display to the child object named QuestTitle; the lifecycle methods do
    /// nothing.
    /// </summary>
    public class MissionEventCanvasHandler : ComponentsBase
    {
        [SerializeField]
        [SetComponent("QuestTitle")]
        private ValueControl _questTitle;
        private void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
    }
}
