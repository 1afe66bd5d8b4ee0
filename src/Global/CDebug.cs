/*
 * Thin wrappers over Unity's Debug.Log that add an optional category tag and apply composite
 * formatting only when arguments are passed.
 */
using UnityEngine;

/// <summary>
/// 分類付きのログ出力。
/// </summary>
public static class CDebug
{
	/// <summary>
	/// An extension on CDEnum, so CDEnum.DATA.Logx("x={0}", 5) logs "[DATA] x=5".
	/// </summary>
	public	static	void	Logx(this CDEnum cat, string msg, params object[] args)
	{
		Debug.Log("[" + cat + "] " + Format(msg, args));
	}

	public	static	void	Logx(string msg, params object[] args)
	{
		Debug.Log(Format(msg, args));
	}

	public	static	void	Sys(string msg, params object[] args)
	{
		Debug.Log("[SYS] " + Format(msg, args));
	}

	public	static	void	SysError(string msg, params object[] args)
	{
		Debug.LogError("[SYS] " + Format(msg, args));
	}

	public	static	void	Log(string msg)
	{
		Debug.Log(msg);
	}

	static	string	Format(string msg, object[] args)
	{
		// With no arguments the message is returned unchanged, so literal braces in it are safe.
		// With arguments, string.Format throws FormatException on malformed placeholders.
		if (args == null || args.Length == 0) return msg;
		return string.Format(msg, args);
	}
}
