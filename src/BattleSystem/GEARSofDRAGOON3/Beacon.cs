/*
 * Declares the Beacon enum of this battle system; each member's value is its position, starting
 * from Center = 0.
 */
using UnityEngine;
using UnityEngine.UI;

using CoreSystem;
using CoreSystem.Expander;
using BattleSystem.GEARSofDRAGOON3;
using uTools;


namespace BattleSystem.GEARSofDRAGOON3
{
    public enum Beacon
    {
        Center,
        Bottom, Top, Slash, Shot, Hit, Laser, Panel,
        Main, Sub, Total,Meteor,Alls

    }
}
