/*
 * Shows one of a fixed set of text entries in a label and steps through them on each button click,
 * wrapping back to the first. Awake builds the lookup keys from _name plus the numbers 0 to
 * _count-1, so it must run before Start registers the click handler and draws the first entry.
 * Both SetIndex and clicks redraw the label, but only the click path raises _OnDrawEvent.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.Events;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 値切り替えボタンコンポーネント
	/// </summary>
	[AddComponentMenu( "Core/Value/ValueToggleUpControl" )]
	[DisallowMultipleComponent]
	public class ValueToggleUpControl : MonoBehaviour
	{
		//---------------------------------------------------------------------
		// 変数群
		//---------------------------------------------------------------------
		[Serializable]
		public class OnDrawEvent : UnityEvent< int >
		{
		}

		//  value配列
		private string[] values;

		// value数
		[SerializeField] private int _count = 2;

		// デフォルトindex
		[SerializeField] private int _index;

		// テキスト用
		[SerializeField] private TextMeshProUGUI label;

		// テキスト取得ファイル名
		[SerializeField] private string _file;

		// テキスト取得ファイルキー名(連番は0-開始、_count分)
		[SerializeField] private string _name;

		// 値変更時コールバック
		[SerializeField] private OnDrawEvent _OnDrawEvent;


		//---------------------------------------------------------------------
		// プロパティ
		//---------------------------------------------------------------------
		private int max
		{
			// After Awake this equals _count, because the key array is sized from it.
			get { return values.Length; }
		}

		public int index
		{
			set { SetIndex( value ); }
			get { return _index; }
		}

		public int indexs
		{
			get { return _index; }
		}

		//---------------------------------------------------------------------
		// 初期化処理
		//---------------------------------------------------------------------
		private void Awake()
		{
			//	valueの決定
			values = new string[_count];

			// For example, _name "opt" with _count 3 gives the keys "opt0", "opt1" and "opt2",
			// which are looked up in _file.
			for ( var j = 0; j < values.Length; ++j )
			{
				//	インデックスからバリューのキーを決定
				values[j] = _name + j;
			}
		}

		private void Start()
		{
			// A ButtonExpander is needed on the same GameObject for clicks to reach OnShiftValue.
			GetComponent< ButtonExpander >().AddClick( OnShiftValue );
			DrawUpdate();
		}

		//---------------------------------------------------------------------
		// 使用メソッド群
		//---------------------------------------------------------------------

		//	index値によってテキストを変える
		public void DrawUpdate()
		{
			//  テキストを変更
			label.text = TextResource.Get( _file, values[_index], false );
		}

		//  値変更
		public void SetIndex( int n ) 
		{
			_index = n;
			// Only the upper bound is clamped, so callers must pass n >= 0. For example, with 3
			// keys SetIndex(7) stores 2.
			if( _index >= max ) 
			{
				_index = max - 1;
			}
			// This path redraws without invoking _OnDrawEvent.
			DrawUpdate();
		}

		//  値をひとつ上げる
		public void OnShiftValue( ButtonEventData e ) 
		{
			//  インデックスを一つ増やす
			_index++;

			//  indexがMAXを超えたら0に戻す
			if ( _index >= max ) {
				// With 3 keys the index goes 0, 1, 2, and then back to 0.
				_index = 0;
			}

			DrawUpdate();
			// Listeners receive the index after the label has been redrawn.
			if( _OnDrawEvent != null )
			{
				_OnDrawEvent.Invoke( _index );
			}
		}
	}
}
