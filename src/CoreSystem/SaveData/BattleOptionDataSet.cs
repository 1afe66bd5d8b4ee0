/*
 * Holds the battle options as a data contract, so each DataMember field is written and read by its
 * name. The constructor sets the values a fresh option set starts with. ToString puts every field
 * on one line for logging.
 */
using System.Runtime.Serialization;

namespace CoreSystem
{
	/// <summary>
	/// オプション : 戦闘。
	/// </summary>
	[DataContract]
	public class BattleOptionDataSet
	{
		[DataMember]public	bool	auto;			// オート戦闘
		[DataMember]public	int		autoType;		// オートの種類
		[DataMember]public	bool	click;			// クリックを待つ
		[DataMember]public	float	clickWait;		// クリック待ちの時間
		[DataMember]public	float	waitTime;		// 演出の待ち時間
		[DataMember]public	bool	particle;		// パーティクルを出す
		[DataMember]public	bool	viewCutin;		// カットインを出す
		[DataMember]public	bool	viewPlate;		// パネルを出す
		[DataMember]public	int		script;			// 戦闘会話 0:出す 1:初回のみ 2:出さない
		[DataMember]public	float	tooltip;		// ツールチップを出すまでの時間
		[DataMember]public	bool	display;		// 背景を出す

		/// <summary>
		/// Defaults: auto battle and click waiting are off, both waits are 1 second, the tooltip
		/// appears after 0.5 seconds, battle talk is fully shown, and particles, cutins, panels and
		/// the background are all on.
		/// </summary>
		public	BattleOptionDataSet()
		{
			auto = false;
			autoType = 0;
			click = false;
			clickWait = 1.0f;
			waitTime = 1.0f;
			particle = true;
			viewCutin = true;
			viewPlate = true;
			script = 0;
			tooltip = 0.5f;
			display = true;
		}

		public	override	string	ToString()
		{
			return string.Format("auto={0} autoType={1} click={2} clickWait={3} waitTime={4} particle={5} viewCutin={6} viewPlate={7} script={8} tooltip={9} display={10}",
				auto, autoType, click, clickWait, waitTime, particle, viewCutin, viewPlate, script, tooltip, display);
		}
	}
}
