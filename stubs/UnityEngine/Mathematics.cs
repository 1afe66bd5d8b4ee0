// Stand-in for int3 of Unity.Mathematics: three ints with an indexer. Not Unity's code.
using System;

namespace Unity.Mathematics
{
	[Serializable]
	public struct int3
	{
		public int x;
		public int y;
		public int z;
		public int3(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }

		/// <summary>
		/// An index outside 0 to 2 always throws ArgumentOutOfRangeException in this stub, while
		/// Unity.Mathematics throws ArgumentException, and only with collections checks enabled.
		/// </summary>
		public int this[int index]
		{
			get
			{
				switch (index)
				{
					case 0: return x;
					case 1: return y;
					case 2: return z;
					default: throw new ArgumentOutOfRangeException(nameof(index));
				}
			}
			set
			{
				switch (index)
				{
					case 0: x = value; break;
					case 1: y = value; break;
					case 2: z = value; break;
					default: throw new ArgumentOutOfRangeException(nameof(index));
				}
			}
		}

		public override string ToString() { return string.Format("int3({0}, {1}, {2})", x, y, z); }
	}
}
