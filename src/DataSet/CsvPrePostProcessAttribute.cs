/*
 * Provides two class attributes that tag a class as a CSV pre-decoder or post-decoder, each with a
 * target string, and an abstract base whose OnProcess turns one object into another.
 */
using System;

namespace DataSet {
    //-------------------------------------------------------------------------
    //
    //   Csv前後変換処理アトリビュート／抽象クラス
    //
    //-------------------------------------------------------------------------
    [AttributeUsage( AttributeTargets.Class )]
    public class CsvPreDecoderEventAttribute : Attribute {
        public string target;
        public CsvPreDecoderEventAttribute()
        {
            // Without an argument the target is the empty string.
            target = "";
        }
        public CsvPreDecoderEventAttribute(string t)
        {
            target = t;
        }
    }

    [AttributeUsage( AttributeTargets.Class )]
    public class CsvPostDecoderEventAttribute : Attribute {
        public string target;
        public CsvPostDecoderEventAttribute()
        {
            target = "";
        }
        public CsvPostDecoderEventAttribute(string t)
        {
            target = t;
        }
    }

    public abstract class CsvPrePostProcessBass {
        public string target;
        public CsvPrePostProcessBass()
        {
        }
        public virtual object OnProcess(object obj)
        {
            // By default no result is produced; subclasses override this to return the converted
            // object.
            return null;
        }
        public virtual object OnProcess(object obj,char spliter)
        {
            // Forwards to the single-argument form and drops the separator, so a subclass that
            // overrides only OnProcess(object) handles both calls.
            return OnProcess(obj);
        }
    }
}
