/*
 * Opaque and transparent white and black color constants, plus a helper that copies a color with a
 * new alpha.
 */
using UnityEngine;

namespace CoreSystem{
	public class ColorDef {
        private static Color _white = new Color(1f,1f,1f,1f);
        private static Color _black = new Color(0f, 0f, 0f, 1f);
        private static Color _clear = new Color(0f,0f,0f,0f);
        private static Color _whiteclear = new Color(1f, 1f, 1f, 0f);
        public static Color white { get { return _white; } }
        public static Color black { get { return _black; } }
        /// <summary>
        /// Named blackclear but backed by _clear: all four channels are zero, so the color is fully
        /// transparent black.
        /// </summary>
        public static Color blackclear { get { return _clear; } }
        public static Color whiteclear { get{ return _whiteclear; } }
        public static Color Alpha(Color c,float a) { return new Color(c.r, c.g, c.b, a); }
	}

}
