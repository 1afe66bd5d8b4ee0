using UnityEngine;
using UnityEngine.UI;
using CoreSystem;

namespace InventScene {
    public class InventRankHandler : CoreMonoBehaviour {
        [SerializeField]
        public Image _rankImage = null;
        [SerializeField]
        public RankImageObject _rank = null;

        // Use this for initialization
        void Start() {
        }

        // Update is called once per frame
        void Update() {
        }

        /// <summary>
        /// n indexes the sprite table directly. It must be within its bounds; no check is made.
        /// </summary>
        public void Set(int n) {
            _rankImage.sprite = _rank.sprites[n];
        }
    }
}
