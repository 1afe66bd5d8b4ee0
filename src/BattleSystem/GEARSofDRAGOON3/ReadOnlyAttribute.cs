/*
 * An empty Unity PropertyAttribute with no members, used only as a marker on fields.
 */
using UnityEngine;

namespace BattleSystem.GEARSofDRAGOON3
{
    public class ReadOnlyAttribute : PropertyAttribute
    {

    }
}
