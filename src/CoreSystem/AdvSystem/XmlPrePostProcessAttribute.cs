/*
 * Declares the three marker attributes that AdventureDataModel scans for, and the shared base of
 * the decoder classes. Pre decoders run on each split line during Load; priority and then post
 * decoders run on each Text or Select cut. Every kind goes through the single params OnProcess, so
 * subclasses read their arguments by position.
 */
using System;

namespace CoreSystem.AdvSystem
{
	//-------------------------------------------------------------------------
	//
	//   アドベンチャースクリプト前後変換処理アトリビュート／抽象クラス
	//
	//   XmlPreDecoderEvent          : シナリオの1行(カンマ区切り)を Xml タグへ変換する
	//                                 OnProcess( string[] 行, List<string> Xml行 ) が true なら変換済み
	//   XmlPostDecoderEventPriority : 読み込んだカット(ViewControlDataLoad)を最初に加工する
	//                                 OnProcess( ViewControlDataLoad )
	//   XmlPostDecoderEvent         : その後にカットを加工する
	//                                 OnProcess( string オプション, ViewControlDataLoad )
	//
	//-------------------------------------------------------------------------
	[AttributeUsage( AttributeTargets.Class )]
	public class XmlPreDecoderEventAttribute : Attribute {
		public XmlPreDecoderEventAttribute()
		{
		}
	}

	[AttributeUsage( AttributeTargets.Class )]
	public class XmlPostDecoderEventAttribute : Attribute {
		public XmlPostDecoderEventAttribute()
		{
		}
	}

	[AttributeUsage( AttributeTargets.Class )]
	public class XmlPostDecoderEventPriorityAttribute : Attribute {
		public XmlPostDecoderEventPriorityAttribute()
		{
		}
	}

	public abstract class XmlPrePostProcessBass {
		protected AdvXmlDataBase _xdb { get { return AdvXmlDataBase.Instance; } }
		public XmlPrePostProcessBass()
		{
		}
		/// <summary>
		/// The default does nothing and returns false, which for a pre decoder means the line was
		/// not handled.
		/// </summary>
		public virtual bool OnProcess(params object[] args)
		{
			return false;
		}
	}
}
