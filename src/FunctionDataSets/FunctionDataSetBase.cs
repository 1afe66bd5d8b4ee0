/*
 * Gives derived function classes shortcut properties to the shared user save, the FunctionDataSet
 * instance, and the user-control and system flag sets.
 */
using DataSet;
using CoreSystem;

using UnityEngine;

namespace FunctionDataSets
{
	public class FunctionDataSetBase
	{
		public UserDataSet _user
		{
			get
			{
				return UserDataSet.Save;
			}
		}

		public FunctionDataSet _funcDS
		{
			get
			{
				return FunctionDataSet.Instance;
			}
		}

		public DataFlagSet _Flg
		{
			get
			{
				return GameDataSaveSet.Instance.userControlDataSet.Flg;
			}
		}

		public DataFlagSet _sFlg
		{
			get
			{
				return SystemDataSet.Save.Flg;
			}
		}
	}
}
