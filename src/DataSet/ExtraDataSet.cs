/*
 * Describes one extra-content entry with names per language and a fixed set of 20 reference slots,
 * and lazily counts how many slots are filled.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoreSystem;

namespace DataSet{
	public class ExtraDataSet{
		public int index;          //Extraデータインデックス
		public int type;           //ExtraDataType
		public string ident;       //キーデータ
		public string thum;        //表紙アセット
		public string file;        //ファイル名
		public string name_jp;     //テキスト名（日本語）
		public string name_us;     //テキスト名（米語）
		public List<string> data;  //参照データ群

		private int _dataCount;

		public string name{
			get {
				var result = name_jp;
				// The name follows TextResource.mode: "us" gives name_us, and any other mode gives
				// name_jp.
				switch( TextResource.mode){
				case "jp":	result = name_jp;	break;
				case "us":	result = name_us;	break;
				}
				return result;
			}
		}

		public int dataCount {
			get {
				// -1 marks the count as not yet computed. It is counted once, so slots edited
				// later are not reflected.
				if( _dataCount == -1)
				{
					_dataCount = 0;
					foreach(var s in data) {
						if( !string.IsNullOrEmpty(s) )
						{
							_dataCount++;
						}
					}
				}
				return _dataCount; 
			}
		}

		public ExtraDataSet()
		{
			this.index     = 0;
			this.type      = -1;
			this.ident     = "";
			this.file      = "";
			this.name_jp   = "";
			this.name_us   = "";
			this.data      = new List<string>();
			// Fills 20 empty slots so that dataCount starts at 0 and positions 0 to 19 can be
			// assigned directly.
			for( int i =0; i< 20; i++){
				this.data.Add( "" );
			}
			_dataCount = -1;
		}
	}
}
