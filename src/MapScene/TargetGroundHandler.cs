/*
 * Inspector-only holder for base objects, a directional light and a color array; Awake and Start
 * are empty, so nothing is applied at runtime.
 */
using UnityEngine;
using UnityEngine.Experimental.GlobalIllumination;

namespace MapScene
{
    public class TargetGroundHandler: MonoBehaviour
    {
        [SerializeField]
        public GameObject[] Bases;
        [SerializeField]
        public DirectionalLight lights;
        [SerializeField]
        public Color[] colors;

        void Awake()
        {
        }
        
        // Use this for initialization
        void Start ()
        {
        }
    }
}
