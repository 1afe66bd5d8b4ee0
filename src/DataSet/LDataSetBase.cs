/*
 * Serves as the base for master data tables: a List of rows with one static Instance per table
 * type. ReadDataSet() loads through AssetLoad only when Instance is null and then caches it, while
 * ReadDataSet(file) always reloads and replaces Instance.
 */
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.Serialization.Json;
using UnityEngine;
using CoreSystem;

namespace DataSet
{
	public class LDDataSetBase< T, U > : List< U > where T : class where U : class {
		public static T	Instance;

        public static T ReadDataSet()
        {
			var instance = Instance;
			if( instance == null ){
				instance = AssetLoad.ReadDataSet< T >();
			}
			Instance = instance;
			return Instance;
        }

		public static T ReadDataSet( string file)
        {
			var instance = AssetLoad.ReadDataSet< T >(file);
			Instance = instance;
			return instance;
        }
	}
}
