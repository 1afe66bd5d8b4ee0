/*
 * Base for node event classes. RootManager calls the virtual hooks on each instance when a node is
 * entered or left. Subclasses steer the next node through the protected helpers, which forward to
 * RootManager's jump and select state.
 */
using System.Collections.Generic;
using System.Linq;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ノードイベントクラス。ノードの到達・離脱とタグで呼ばれ、次のノードを選び直せる。
	/// </summary>
	public abstract class RootManagerEvent : RootManagerEventBase
	{
		/// <summary>
		/// Returned by the default OnTagEventPost, so a subclass can set it in its own hooks.
		/// </summary>
		protected	int		_return	= 0;

		public RootManagerEvent()
		{
		}

		/// ノードのパラメータの現在値を渡す
		public virtual void ParameterSetter( Dictionary<string, object> pam )
		{
		}

		/// ノードが設定したパラメータを受け取る
		public virtual void ParameterGetter( string name, object value )
		{
		}

		/// 開始ノード(Init)の到達時
		public virtual int OnNodeInitEvent()
		{
			// RootManager does not read the value returned by this hook or by the pre and post
			// hooks.
			return -1;
		}

		/// ノード到達時
		public virtual int OnNodePreEvent()
		{
			return -1;
		}

		/// ノード離脱時
		public virtual int OnNodePostEvent()
		{
			return -1;
		}

		/// ノード到達時のタグ判定。1 を返すとこのノードを飛ばす
		public virtual int OnTagEventPre()
		{
			// 0 keeps the node; RootManager skips the node only when a class returns exactly 1.
			return 0;
		}

		/// ノード離脱時のタグ判定。1 を返すと設定した飛び先へ進む
		public virtual int OnTagEventPost()
		{
			return _return;
		}

		/// タグ列 ( "EoS;startJump;" ) にタグが含まれるか
		protected bool IsTags( string tags, string tag )
		{
			if( string.IsNullOrEmpty( tags ) ){
				return false;
			}
			// Tags are split on ';' and compared whole, with one trailing ';' trimmed from tag:
			// IsTags("EoS;startJump;", "startJump;") is true, and "start" is false.
			return tags.Split( ';' ).Contains( tag.TrimEnd( ';' ) );
		}

		/// 次のノードを名前で決める
		protected void SetGoNode( string name, string file )
		{
			// Takes effect in NextNode after the leaving hooks, ahead of any branch label.
			RootManager.Instance.SetJumpNode( name, file );
		}

		/// 次のノードを guid で決める
		protected void SetGoNodeGuid( string guid )
		{
			RootManager.Instance.SetJumpNodeGuid( guid );
		}

		/// 分岐ラベル label で進む時、代わりに分岐 select を選ぶ
		protected void SetSelectGoNode( string select, string label )
		{
			RootManager.Instance.SetSelectNode( select, label );
		}
	}
}
