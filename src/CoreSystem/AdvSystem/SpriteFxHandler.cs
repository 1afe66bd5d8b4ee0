/*
 * Writes four inspector-set values onto the sprite's renderer through a MaterialPropertyBlock:
 * gray, sepia and negative as 1 or 0, and the blur value as _TexelSize. This runs at Start and
 * again whenever SetControlComponents is called, so the shared material asset is not modified.
 */
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    public class SpriteFxHandler : CoreMonoBehaviour
    {
        [SerializeField] bool _grayEnabled = false;
        [SerializeField] bool _sepiaEnabled = false;
        [SerializeField] bool _negaEnabled = false;
        [SerializeField] float _blurEnabled = 0;

        void Awake()
        {
        }

        void Start()
        {
            SetEffects(spriteRenderer);
        }

        // Update is called once per frame
        void Update()
        {
        }

        public override void SetControlComponents()
        {
            SetEffects(spriteRenderer);
        }


        public void SetEffects(SpriteRenderer sp)
        {

            // A null renderer is skipped with no effect applied.
            if (sp != null)
            {
                var materialPropertyBlock = new MaterialPropertyBlock();

                // Reading the existing block first keeps other per-renderer properties already set
                // on this sprite.
                sp.GetPropertyBlock(materialPropertyBlock);
                materialPropertyBlock.SetFloat("_GrayEnabled", _grayEnabled ? 1 : 0);
                materialPropertyBlock.SetFloat("_SepiaEnabled", _sepiaEnabled ? 1 : 0);
                materialPropertyBlock.SetFloat("_NegaEnabled", _negaEnabled ? 1 : 0);
                materialPropertyBlock.SetFloat("_TexelSize", _blurEnabled);
                sp.SetPropertyBlock(materialPropertyBlock);
            }

        }

    }
}
