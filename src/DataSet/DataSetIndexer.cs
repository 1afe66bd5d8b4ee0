/*
 * Wraps a single serialized List<T> so that data classes can use [i], Count and the Find family
 * directly, with every member forwarding to the list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet {
	//-------------------------------------------------------------------------
	//
	//   ＤａｔａＳｅｔクラス共通アクセス抽象。
    //    保護クラスがアクセスする[_data]が保存対象なので（基本は）なんでも可能。
    //    対応しているのはList<T>で、ジェネリックのコレクション全般か？
    //    [_data][...]アクセス方式を記述するのが面倒くさいので。
    //    クラスにシリアライザ属性を作る。
	//
    [DataContract]
	public class DataSetIndexer<T> {
        /// <summary>
        /// The only state, marked DataMember so the list contents are what gets serialized.
        /// </summary>
        [DataMember]
        List<T> _data = new List<T>();
		// アクセス用インデクサ
		public T this[int i] {
			// Index bounds follow List<T>, so an out-of-range i throws
			// ArgumentOutOfRangeException.
			get { return _data[i]; }
			set { _data[i] = value; }
		}

        //---------------------------------------------------------------------
        // コレクション関数
        //---------------------------------------------------------------------
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Returns the non-generic enumerator, so foreach yields object, and a typed loop
            // variable casts each item.
            return _data.GetEnumerator();
        }

        public int Count {
            get {
                return _data.Count;
            }
        }

        public void Add(T item)
        {
            _data.Add(item);
        }
        public void Remove(T item)
        {
            // Removes only the first equal item, and gives no result to say whether anything was
            // found.
            _data.Remove(item);
        }
        public T Find(Predicate<T> match)
        {
            return _data.Find(match);
        }
        public List<T> FindAll (Predicate<T> match)
        {
            return _data.FindAll(match);
        }
        public int FindIndex(Predicate<T> match)
        {
            return _data.FindIndex(match);
        }
        public int FindIndex( int startIndex, Predicate<T> match)
        {
            // The search begins at startIndex and returns -1 when nothing matches.
            return _data.FindIndex(startIndex, match);
        }
        public int FindIndex( int startIndex, int count, Predicate<T> match)
        {
            return _data.FindIndex(startIndex, count, match);
        }
        public T FindLast(Predicate<T> match)
        {
            return _data.FindLast(match);
        }
        public int FindLastIndex(Predicate<T> match)
        {
            return _data.FindLastIndex(match);
        }
        public int FindLastIndex(int startIndex, Predicate<T> match)
        {
            return _data.FindLastIndex(startIndex, match);
        }
        /// <summary>
        /// Searches backward from startIndex across count elements, as List&lt;T&gt; does.
        /// </summary>
        public int FindLastIndex( int startIndex,int count, Predicate<T> match)
        {
            return _data.FindLastIndex(startIndex, count, match);
        }
    }
}
