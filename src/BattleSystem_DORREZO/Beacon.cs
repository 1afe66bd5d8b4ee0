/*
 * Declares this battle system's own Beacon enum, a separate type from the GEARSofDRAGOON3 Beacon
 * of the same name.
 */
namespace BattleSystem_DORREZO
{
    public enum Beacon
    {
        Damage, Attack, Defense, Environment, Script, Hit, Bottom
    }
}
