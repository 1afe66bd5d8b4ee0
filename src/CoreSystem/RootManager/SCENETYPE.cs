/*
 * Integer ids for the scene types, matching the first argument of each
 * RootManagerSceneTypeAttribute and compared with a node's sceneType. Being static readonly rather
 * than const, they are read at run time and cannot serve as switch case labels.
 */
namespace CoreSystem.RootManager
{
    public static class SCENETYPE
    {
        public static readonly int	none	= 0;
        public static readonly int	Title	= 3;
        public static readonly int	Adv	= 2;
        public static readonly int	AdvName	= 1;
        public static readonly int	AdvNameReset	= 9;
        public static readonly int	AdvMode	= 7;
        public static readonly int	Movie	= 4;
        public static readonly int	Splash	= 5;
        public static readonly int	Bonus	= 6;
        public static readonly int	Mission	= 10;
        public static readonly int	SLG	= 11;
        public static readonly int	Battle	= 12;
        public static readonly int	RPG	= 13;
        public static readonly int	Town	= 14;
        public static readonly int	MissionResult	= 15;
    }
}
