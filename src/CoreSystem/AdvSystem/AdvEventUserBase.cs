/*
 * Base for the event classes that scenarios call by name. AdventureDataModel creates each marked
 * subclass, sets its model, sends If and Event cuts through IsFunction and callFunction, and sends
 * Param cuts through ParameterSetter and then ParameterGetter. The protected properties are
 * shortcuts to save data and to the model's current stage and cut data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DataSet;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャーイベントクラスの基底。
	/// シナリオの Event / If 命令から名前で関数を呼ばれ、Param 命令でパラメータを受け取る。
	/// </summary>
	public abstract class AdvEventUserBase
	{
		internal	AdventureDataModel	model;

		protected	UserDataSet			_userData	{ get { return UserDataSet.Save; } }
		protected	DataFlagSet			_Flg		{ get { return GameDataSaveSet.Instance.userControlDataSet.Flg; } }
		protected	DataFlagSet			_sFlg		{ get { return SystemDataSet.Save.Flg; } }
		protected	ViewControlDataLoad	_stage		{ get { return model.stage; } }
		protected	AdvCutData			_cuts		{ get { return model.cutdata; } }

		public AdvEventUserBase()
		{
		}

		/// パラメータの現在値を渡す
		public virtual void ParameterSetter(Dictionary<string, object> pam)
		{
		}

		/// シナリオが設定したパラメータを受け取る
		public virtual void ParameterGetter(string name, object value)
		{
		}

		/// このクラスがシナリオから呼べる関数を持つか
		public bool IsFunction(string name)
		{
			// Matches public instance methods by name only, inherited ones included.
			return GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(m => m.Name == name);
		}

		/// シナリオからの関数呼び出し。引数は文字列で来るので関数の引数の型に直す
		public object callFunction(string name, string[] arg)
		{
			// First throws InvalidOperationException when no method has both this name and this
			// argument count; among overloads, the first one with a matching count is used.
			MethodInfo mi = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.First(m => m.Name == name && m.GetParameters().Length == arg.Length);
			ParameterInfo[] pis = mi.GetParameters();
			object[] args = new object[pis.Length];
			for (int i = 0; i < pis.Length; i++)
			{
				// Each string is converted with InvariantCulture, so "1.5" becomes a float
				// whatever the locale; a string that can't be converted throws.
				args[i] = Convert.ChangeType(arg[i], pis[i].ParameterType, CultureInfo.InvariantCulture);
			}
			CDebug.Logx(CDEnum.ADV, "AdvEventUser.callFunction {0}({1})", name, string.Join(",", arg));
			return mi.Invoke(this, args);
		}
	}
}
