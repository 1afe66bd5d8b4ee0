using UnityEngine;

/// <summary>
/// 画面部品の基底。動作中フラグと子の参照の設定を持つ。
/// </summary>
public class ComponentsBase : CoreSystem.CoreMonoBehaviour
{
	/// 動作(モーション)中か
	public	bool	isMotion = false;

	/// <summary>
	/// パス(this は自身)の子から取得して設定する。見つからなければ今の参照を返す。
	/// </summary>
	public	T	SetCheckComponents<T>(T c, string path) where T : class
	{
		T res = FindComponents<T>(path);
		return res != null ? res : c;
	}
}
