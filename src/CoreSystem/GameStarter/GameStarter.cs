/*
 * Starts the game once per run. The first instance survives scene loads and, in Awake, loads
 * master data, options and the function tables, then calls each AwakeCallBack. Start calls each
 * StartCallBack. When the game starts from the boot scene, it walks the story graph from node 0 of
 * the root file. Otherwise it runs the dummy data and stands on the saved node if there is one. It
 * also hooks scene loading, so every single-mode load starts CoreModalControl's modal.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using DataSet;

namespace CoreSystem
{
	/// <summary>
	/// 起動オブジェクト。
	/// マスターデータ、ロジックのシングルトン、セーブのルートを用意し、シーンの IGameStarterCallback を呼ぶ。
	/// ブートシーンから始めた時はストーリーグラフ(rootnode)を最初のノードから辿り、
	/// タイトル以外のシーンから始めた時はダミーデータで始め、そのセーブのノードに立つ(無ければ dummydataFirst)。
	/// 読み込まれたシーンの CoreModalControl を開始する。
	/// </summary>
	[DefaultExecutionOrder(-900)]
	public class GameStarter : MonoBehaviour
	{
		/// ブートシーン以外から始め、ダミーデータのセーブにノードが無い(ノードで進まない)
		public	static	bool	dummydataFirst	= false;

		/// タイトル以外のシーンから始めた時のダミーデータ
		[SerializeField]	DummyDataSetBase	_dummydata;

		/// <summary>
		/// Only one GameStarter lives; a later copy, for example from loading the boot scene again,
		/// destroys itself in Awake.
		/// </summary>
		static	GameStarter	_instance;
		string	_bootScene;

		void Awake()
		{
			if (_instance != null)
			{
				Destroy(gameObject);
				return;
			}
			_instance = this;
			// The scene this object wakes in is taken as the boot scene; Start compares the active
			// scene's name with it.
			_bootScene = gameObject.scene.name;
			DontDestroyOnLoad(gameObject);
			// Only the surviving instance subscribes, and only that instance unsubscribes in
			// OnDestroy.
			SceneManager.sceneLoaded += OnSceneLoaded;
			CDebug.Logx(CDEnum.CORE, "GameStarter.Awake");
			// The master data and tables are loaded before any AwakeCallBack runs.
			LoadMasterData();
			OptionSaveSet.LoadData();
			FunctionDataSet.Initialize();
			FunctionSet.Initialize();
			JunctionSet.Initialize();
			CDebug.Logx(CDEnum.CORE, "GameStarter.UserDataSet units={0} divisions={1} items={2}",
				UserDataSet.Save.unitData.player.Count, UserDataSet.Save.divisions.player.Count, UserDataSet.Save.itemData.Count);
			// Callbacks are gathered from the objects active at this moment, so only those already
			// in the starting scene take part.
			CallBacks().ForEach(c => c.AwakeCallBack());
		}

		void Start()
		{
			// True when the game was started from a scene other than the boot scene.
			dummydataFirst = SceneManager.GetActiveScene().name != _bootScene;
			CallBacks().ForEach(c => c.StartCallBack());
			if (dummydataFirst && _dummydata != null)
			{
				_dummydata.StartCallBack();
				// 読み込んだセーブにノードがあれば、そこに立って本編と同じくノードで進む
				dummydataFirst = !new GameObject("RootManager").AddComponent<CoreSystem.RootManager.RootManager>().StandSaveNode();
			}
			else if (!dummydataFirst)
			{
				// AddComponent runs RootManager's Awake at once, so Instance is set before
				// GoToNode uses it.
				new GameObject("RootManager").AddComponent<CoreSystem.RootManager.RootManager>();
				// Starts the story graph at the node whose index is 0 in rootFile.
				CoreSystem.RootManager.RootManager.GoToNode(0, CoreSystem.RootManager.RootManager.rootFile);
			}
			CDebug.Logx(CDEnum.CORE, "GameStarter.Start dummydataFirst = {0}", dummydataFirst);
		}

		void OnDestroy()
		{
			if (_instance == this)
			{
				SceneManager.sceneLoaded -= OnSceneLoaded;
			}
		}

		/// ノードや RestorModalGoScene で読み込まれたシーンのモーダルを開始する(加算読み込みは除く)
		static	void	OnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
			// Additive loads are skipped, and nothing happens while no CoreModalControl exists.
			if (mode == LoadSceneMode.Single && CoreModalControl.Instance != null)
			{
				CDebug.Logx(CDEnum.CORE, "GameStarter.StartModal {0}", scene.name);
				CoreModalControl.Instance.StartModal();
			}
		}

		/// マスターデータを読み込む
		public	static	void	LoadMasterData()
		{
			LDUnitDataSet.ReadDataSet();
			LDItemDataSet.ReadDataSet();
			LDEnemyPartyDataSet.ReadDataSet();
			LDActiveSkillDataSet.ReadDataSet();
			LDPassiveDataSet.ReadDataSet();
			LDMStoneDataSet.ReadDataSet();
			LDRecipeDataSet.ReadDataSet();
			LDMissionDataSet.ReadDataSet();
			LDDropDataSet.ReadDataSet();
			LDScriptEventDataSet.ReadDataSet();
			LDUnitScriptDataSet.ReadDataSet();
			LDTreasureBoxDataSet.ReadDataSet();
			CDebug.Logx(CDEnum.CORE, "GameStarter.LoadMasterData units={0} items={1} enemyParties={2} activeSkills={3} passives={4} mstones={5} recipes={6} missions={7} drops={8} scriptEvents={9} unitScripts={10} treasureBoxes={11}",
				LDUnitDataSet.Instance.Count, LDItemDataSet.Instance.Count, LDEnemyPartyDataSet.Instance.Count,
				LDActiveSkillDataSet.Instance.Count, LDPassiveDataSet.Instance.Count, LDMStoneDataSet.Instance.Count,
				LDRecipeDataSet.Instance.Count, LDMissionDataSet.Instance.Count, LDDropDataSet.Instance.Count,
				LDScriptEventDataSet.Instance.Count, LDUnitScriptDataSet.Instance.Count, LDTreasureBoxDataSet.Instance.Count);
		}

		static	List<IGameStarterCallback>	CallBacks()
		{
			// Collects every active MonoBehaviour that implements IGameStarterCallback; Awake and
			// Start each search again.
			return FindObjectsOfType<MonoBehaviour>().OfType<IGameStarterCallback>().ToList();
		}
	}
}
