/*
 * Sends each rendered camera image through the monoTone material on its way to the screen.
 */
using UnityEngine;

namespace BattleSystem_DORREZO
{
    public class PostEffectMonoTone : MonoBehaviour
    {
        public Material monoTone;

        private void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            Graphics.Blit(src, dest, monoTone);
        }
    }
}
