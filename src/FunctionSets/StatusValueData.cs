/*
 * A display value set made of a current value, a change amount, a next value, min and max bounds
 * and a ratio, with a copying constructor.
 */
namespace FunctionSets
{
	//--------------------------------------
	// 現在値と増減値の組（ステータス表示用）
	public class StatusValueData
	{
		public int		now = 0;	// 現在値
		public int		add = 0;	// 増減値
		public int		next = 0;	// 次の値
		public int		max = 0;	// 最大値
		public int		min = 0;	// 最小値
		public float	par = 0f;	// 割合

		//コンストラクタ
		public StatusValueData()
		{
			// Sets the same zeros the field initialisers already give.
			now = 0;
			add = 0;
			next = 0;
			max = 0;
			min = 0;
			par = 0f;
		}

		//コンストラクタ
		public StatusValueData( StatusValueData d )
		{
			// Copies each field of d. d must not be null.
			now = d.now;
			add = d.add;
			next = d.next;
			max = d.max;
			min = d.min;
			par = d.par;
		}
	}
}
