/*
 * Declares the enemy party table over EnemyPartyDataSet entries, adding no members.
 */
namespace DataSet
{
	public class LDEnemyPartyDataSet : LDDataSetBase < LDEnemyPartyDataSet, EnemyPartyDataSet >
    {

	}
}
