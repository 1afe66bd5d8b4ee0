/*
 * Attribute types that put a path string, or a list of paths, on methods or fields, along with an
 * optional count, force flag or type string. Code reads the values back through reflection using
 * the read-only properties, which the constructors set once.
 */
using System;
using UnityEngine;
using System.IO.Compression;
using UnityEngine.Events;
using CoreSystem;

/// <summary>
/// 属性追加
/// </summary>
namespace CoreSystem
{
	/// <summary>
	/// AllowMultiple is left at its default of false, so each member carries at most one of these.
	/// </summary>
	[AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field)]
	public class SetComponentAttribute : System.Attribute
	{
		string m_path;
		int m_count;
		bool m_force;

		public string path { get { return m_path; } }
		public int count { get { return m_count; } }
		public bool force { get { return m_force; } }

		/// <summary>
		/// Constructors that omit them default count to 0 and force to false.
		/// </summary>
		public SetComponentAttribute(string p)
		{
			m_path = p;
			m_count = 0;
			m_force = false;
		}

		public SetComponentAttribute(string p, bool f)
		{
			m_path = p;
			m_count = 0;
			m_force = f;
		}

		public SetComponentAttribute(string p, int c)
		{
			m_path = p;
			m_count = c;
			m_force = false;
		}

		public SetComponentAttribute(string p, int c, bool f)
		{
			m_path = p;
			m_count = c;
			m_force = f;
		}
	}

	[AttributeUsage(System.AttributeTargets.Method)]
	public class SetGameObjectAttribute : System.Attribute
	{
		string m_path;
		string m_type;
		public string path { get { return m_path; } }
		public string type { get { return m_type; } }

		public SetGameObjectAttribute(string p)
		{
			m_path = p;
			// The one-argument form leaves type as an empty string, not null.
			m_type = "";

		}

		public SetGameObjectAttribute(string p, string t)
		{
			m_path = p;
			m_type = t;
		}
	}

	[AttributeUsage(System.AttributeTargets.Method)]
	public class SetAssetsAttribute : System.Attribute
	{
		string[] m_path;
		public string[] path { get { return m_path; } }

		/// <summary>
		/// With no arguments, path is an empty array rather than null.
		/// </summary>
		public SetAssetsAttribute(params string[] obj)
		{
			m_path = obj;
		}
	}

	/// <summary>
	/// Unlike FindComponentAttribute and SetAssetsAttribute, this can also be placed on fields.
	/// </summary>
	[AttributeUsage(System.AttributeTargets.Method | System.AttributeTargets.Field)]
	public class SetAssetAttribute : System.Attribute
	{
		public string path { get; private set; }

		public SetAssetAttribute(string obj)
		{
			path = obj;
		}
	}

	[AttributeUsage(System.AttributeTargets.Method)]
	public class FindComponentAttribute : System.Attribute
	{
		public string path { get; private set; }

		public FindComponentAttribute(string obj)
		{
			path = obj;
		}
	}
}
