/*
 * Serializable data holders: one pairs a light with its control type and a fixed intensity rate,
 * the other pairs an action type with an object and an effect data string.
 */
using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
    [System.Serializable]
    public class LightingSetter
    {
        public ParticleSetter.LightingType type;    //ライトの制御タイプ
        public Light light;     //変更対象
        public float rate = 1.0f;   //光量の固定値
    }

    [System.Serializable]
    public class SubParticle
    {
        public ParticleSetter.SubEffects type;      //アクション
        public GameObject @object;
        public string particle;     //エフェクトデータ
    }
}
