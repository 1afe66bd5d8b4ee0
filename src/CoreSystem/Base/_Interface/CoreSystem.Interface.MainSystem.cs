using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using uTools;
using DataSet;

/// <summary>
/// UIが開かれている時に表示される情報の共通仕様。
/// ユーザーが情報を開ける時などは一旦システムに表示モードを許可される。
/// ## 参照 ##
/// InformationHandler
/// </summary>
public interface IShowInfo : IEventSystemHandler
{

	/// <summary>
	/// 情報を表示させる。
	/// </summary>
	/// <param name="u">UIとして表示するコンポーネントを指定</param>
	void InfomationDrawData(object u);
	/// <summary>
	/// This is the parameterless overload; implementers must supply both forms.
	/// </summary>
	void InfomationDrawData();

}

/// <summary>
/// デバッグモニターに情報を送る。
/// 特にInputMonitorへ情報を送る。
/// </summary>
public interface IShowDebugMonitor//デバッグ用
{
	string[] ShowDebugMonitor();

}




/// <summary>
/// 情報をクラスデータで受け取ってセットする。
/// InformationHandlerで数値を情報でセットするもの
/// </summary>
internal interface ISaveInfomationBase
{

	/// <summary>
	/// The interface is internal, so only types in this assembly can implement it.
	/// </summary>
	void SetSaveInfomationData(UserSavedataAttach at, bool pt);

}

/// <summary>
/// モーダル時の表示
/// </summary>
public interface ICoreModalControl
{

	bool GetFocusActive();

	/// <summary>
	/// モーダルが有効か取得。
	/// </summary>
	bool GetEnabled();

	/// <summary>
	/// モーダルを有効にする。
	/// </summary>
	void SetEnabled(bool e);

	/// <summary>
	/// ゲームオブジェクトを取得。
	/// </summary>
	GameObject GetGameObject();

	/// <summary>
	/// 選択肢の数を返す。
	/// </summary>
	int GetSelectableTabListCount();

	/// <summary>
	/// RayCastを有効にする。
	/// </summary>
	void SetRaycastEnabled(bool b);

	/// <summary>
	/// アセットを読み込む。
	/// </summary>
	IEnumerator OnLoadAsset();

	/// <summary>
	/// 開く前に呼ばれる。
	/// </summary>
	void OnPreOpen(GameObject robj);

	/// <summary>
	/// モデルオープン
	/// </summary>
	IEnumerator OnOpen();

	/// <summary>
	/// モデルクローズ
	/// </summary>
	IEnumerator OnClose();

	/// <summary>
	/// マルチプロセス停止
	/// </summary>
	void StopPrtocess();

	/// <summary>
	/// キック入力
	/// </summary>
	void OnKeyUpdate();

	/// <summary>
	/// マウスの右クリック入力
	/// </summary>
	void OnRightClick();

	/// <summary>
	/// マウスの左クリック入力
	/// </summary>
	void OnClick();

	void CallUpdateDrawEvent();

}

/// <summary>
/// 選択時のイベント。
/// </summary>
public interface ISelectedData :IEventSystemHandler
{
	/// <summary>
	/// The Type argument selects which kind of data is set or read; ISelectedData&lt;T1&gt; fixes
	/// the type at compile time instead.
	/// </summary>
	void SetSelectedData(object d, System.Type t);
	object GetSelectedData(System.Type t);

}

/// <summary>
/// 選択時のイベント。
/// </summary>
public interface ISelectedData<T1> : IEventSystemHandler
{
	void SetSelectedData(T1 d);
	T1 GetSelectedData(T1 d);

}

/// <summary>
/// Save and load are keyed by name; the bool overload and the Pf variants are separate members that
/// each implementer must provide.
/// </summary>
public interface IGameDataSystem
{
	void LoadData(string name);
	void SaveData(string name);

	void SaveData(string name, bool d);
	void SaveDataPf(string name, bool d);
	void LoadDataPf(string name);
}

/// <summary>
/// Extends IGameDataSystem, so implementers also carry the name-keyed load and save members.
/// </summary>
public interface IGameDataValue : IGameDataSystem
{

	void Start();
	void Loaded(bool load);
	

	/// <summary>
	/// ゲーム全体のフラグを削除。
	/// 新しくゲームを始める時に必ず呼びだす。
	/// </summary>
	void ClearFlags();


	/// <summary>
	/// ゲームデータを保存する時に、同時に保存したいデータを入れておく。
	/// </summary>
	void SetAttach(string name, object att, byte[] sp);

	/// <summary>
	/// あとで自由に編集できる記録データのセットを行う。
	/// 保存用のデータを作り.
	/// 重い時はここにデータが格納される。
	/// </summary>
	/// <param name="pt">プレビュー取得か否かで記録を分けるか。</param>
	void SetSaveInfomationData(object at, bool pt);

	object GetAttach();

	/// <summary>
	/// 記録情報データを得る。
	/// </summary>
	/// <param name="filename">ファイル名</param>
	object GetSaveDataAttach(string filename);

	/// <summary>
	/// 記録情報データを得る。
	/// 本体が重い時はサブスレッドで動かしている為にこちらを開く。
	/// </summary>
	object GetSaveDataAttachNew();


	/// <summary>
	/// 以下２つの処理は起動させる度に行う。
	/// ゲーム開始時に前回の記録を格納しておき、
	/// システムが強制的にリセットする前に、
	/// 前回の記録と照らし合わせて再格納する処理を行う。
	/// </summary>
	void Stor();

	/// <summary>
	/// 前回の記録と照らし合わせて再格納する処理を行う。
	/// バックアップする処理。
	/// 相互に判定して、選択できるようにする
	/// </summary>
	void Restor();
	
}

public interface IGameDataOption : IGameDataSystem
{
	
	void SetSystemInfo();

}

public interface ICallUpdareDraw
{
	void OnCallUpdareDraw();
}


/// <summary>
/// 動く背景。
/// </summary>
public interface IInformationCutin
{
	IEnumerator OnOpenMotion(string txt);

}


public interface IObjectRectActiveReciever : IEventSystemHandler
{
	void SetScreenFoucas(RectTransform rect);
}

/// <summary>
/// GetCache takes an untyped id, so the key type is not checked at compile time.
/// </summary>
public interface IDataSetCache<T>
{
	void CreateCache();
	T GetCache(object id);
}

namespace CoreSystem
{
	public interface IGameStarterCallback
	{
		void AwakeCallBack();
		void StartCallBack();
	}

	public interface IStatusHandler
	{
		void UpdateData();
		/// <summary>
		/// params object[] lets callers pass any number of values, including none.
		/// </summary>
		void SetData(params object[] obj);
		void ClearData();
	}
}
