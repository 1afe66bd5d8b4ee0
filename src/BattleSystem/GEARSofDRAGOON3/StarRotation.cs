/*
 * Spins the object forever about its local Z axis, one full turn every five seconds, in the
 * opposite direction when isEnemy is set.
 */
using UnityEngine;
using DG.Tweening;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class StarRotation : MonoBehaviour
    {
        [SerializeField]
        bool isEnemy;
        // Use this for initialization
        void Start()
        {
            transform.DOLocalRotate(new Vector3(0, 0, isEnemy ? -360 : 360), 5f, RotateMode.FastBeyond360)
                .SetEase(Ease.Linear)
                .SetLoops(-1);
        }
    }
}
