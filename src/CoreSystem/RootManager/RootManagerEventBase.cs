/*
 * Gives node event classes read access to the current node, its option and tag values, the story
 * save and user data, all fetched anew on each access. It also lets RootManager call any public
 * instance method by name, with string arguments converted to the parameter types.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DataSet;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ノードイベントクラスの基底。進行中のノードとセーブ状態を見せ、ノードから名前で関数を呼ばせる。
	/// </summary>
	public abstract class RootManagerEventBase : IRootManagerEvent
	{
		protected	RootNode			_node		{ get { return RootManager.Instance.GetCurrentNode(); } }
		protected	RootManagerSaveSet	_savenode	{ get { return GameDataSaveSet.Instance.rootManagerSaveSet; } }
		protected	string[]			_option		{ get { return _node.option; } }
		protected	string				_tag		{ get { return _node.tag; } }
		protected	UserDataSet			_userData	{ get { return UserDataSet.Save; } }
		protected	DataFlagSet			_Flg		{ get { return GameDataSaveSet.Instance.userControlDataSet.Flg; } }

		public RootManagerEventBase()
		{
		}

		/// このクラスがノードから呼べる関数を持つか
		public bool IsFunction( string name )
		{
			// Any public instance method counts, inherited ones included, so
			// IsFunction("ToString") is true.
			return GetType().GetMethods( BindingFlags.Public | BindingFlags.Instance ).Any( m => m.Name == name );
		}

		/// ノードからの関数呼び出し。引数は文字列で来るので関数の引数の型に直す
		public object callFunction( string name, object[] arg )
		{
			MethodInfo mi = GetType().GetMethods( BindingFlags.Public | BindingFlags.Instance )
				.First( m => m.Name == name && m.GetParameters().Length == arg.Length );
			ParameterInfo[] pis = mi.GetParameters();
			object[] args = new object[ pis.Length ];
			for( int i = 0; i < pis.Length; i++ ){
				// Converts with the invariant culture, so "1.5" becomes 1.5 for a float parameter
				// whatever the system locale; a string that does not fit the type throws.
				args[i] = Convert.ChangeType( arg[i], pis[i].ParameterType, CultureInfo.InvariantCulture );
			}
			CDebug.Logx( CDEnum.ROOT, "RootManagerEvent.callFunction {0}.{1}({2})", GetType().Name, name, string.Join( ",", arg ) );
			// Returns the method's result; CallFunctions discards it.
			return mi.Invoke( this, args );
		}
	}
}
