/*
 * Runs a list of effect tags against a derived view, frame by frame. AddCue fills the list and
 * ExecCue arms it. Each UpdateCall drains as many tags as it can, and stops at a "waitunlock" tag,
 * a false isStandBy, or while synchronized routines are still running. ResetCue clears the list
 * and the read position so it can be filled again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

namespace CoreSystem
{
	/// <summary>
	/// 演出タグ(キュー)を順に実行する View の基底。
	/// タグは空白区切りの文字列("register name=... time=...")で、先頭が命令。
	/// 命令ごとに OnExecCue が呼ばれ、演出は並行して進む(BattleView の hierarchy や isAction が互いを待つ)。
	/// "waitunlock" は WaitReleaser が呼ばれるまで待つ。
	/// 全てのタグを実行し、StartCoroutineSynchronized で始めた演出が全て終わるとコールバックを呼ぶ。
	/// 派生クラスは Update で isStandBy を設定して UpdateCall を呼ぶ。
	/// </summary>
	public abstract class ViewCueBase : ViewBase
	{
		/// 実行してよいか(ダイアログ表示中は false)
		public	bool	isStandBy = true;

		/// <summary>
		/// Tags in the order they were added; _index is the next one to run.
		/// </summary>
		readonly	List<string>	_cue = new List<string>();
		int			_index = 0;
		bool		_isExec = false;
		bool		_isWait = false;
		/// <summary>
		/// Count of routines started through StartCoroutineSynchronized that have not finished yet;
		/// the cue can only complete at zero.
		/// </summary>
		int			_synchronized = 0;
		UnityAction	_callback = null;

		/// タグの命令を実行する
		public	abstract	void	OnExecCue(string[] tag);

		//---------------------------------------------------------------------------
		public	void	ResetCue()
		{
			_cue.Clear();
			_index = 0;
			_isExec = false;
			_isWait = false;
		}

		public	void	AddCue(string tag)
		{
			_cue.Add(tag);
		}

		/// キューの実行を始める。全て終わると callback を呼ぶ
		public	void	ExecCue(UnityAction callback)
		{
			_callback = callback;
			_index = 0;
			_isExec = true;
			CDebug.Logx(CDEnum.CORE, "{0}.ExecCue = {1}", name, _cue.Count);
		}

		/// "waitunlock" の待機を解除する
		public	void	WaitReleaser()
		{
			_isWait = false;
		}

		/// 演出を始める。終わるまでキューは完了しない
		public	void	StartCoroutineSynchronized(IEnumerator routine)
		{
			StartCoroutine(Synchronized(routine));
		}

		IEnumerator	Synchronized(IEnumerator routine)
		{
			_synchronized++;
			stakCounter++;
			yield return routine;
			_synchronized--;
			stakCounter--;
		}

		/// 毎フレーム呼ぶ。待ちがなければ残りのタグを実行する
		public	void	UpdateCall()
		{
			// With tags "a", "waitunlock", "b", one call runs a and then stops at waitunlock.
			// After WaitReleaser, the next call runs b and, if no synchronized routine is running,
			// ends the cue and calls the callback within that same call.
			while (_isExec && isStandBy && !_isWait)
			{
				if (_index < _cue.Count)
				{
					// The tag is split on single spaces, so an empty tag gives one empty element
					// and tag[0] is always present.
					string[] tag = _cue[_index++].Split(' ');
					if (tag[0] == "waitunlock")
					{
						_isWait = true;
					}
					else
					{
						OnExecCue(tag);
					}
				}
				else if (_synchronized == 0)
				{
					// _isExec is cleared before the callback so the loop stops. If the callback
					// calls ExecCue again, the cue restarts at the first tag within this same
					// call.
					_isExec = false;
					CDebug.Logx(CDEnum.CORE, "{0}.ExecCue.End", name);
					if (_callback != null)
					{
						_callback();
					}
				}
				else
				{
					// All tags have run but routines are still going, so the check is retried on
					// the next frame.
					break;
				}
			}
		}
	}
}
