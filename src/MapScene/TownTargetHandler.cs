/*
 * Town target that adds nothing to the TargetHandler base behaviour.
 */
using UnityEngine;
using DataSet;
namespace MapScene
{
    public class TownTargetHandler : TargetHandler
    {
        void Awake()
        {
        }

    }
}
