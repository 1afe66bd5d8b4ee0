/*
 * A serializable story-graph node. The constructor gives every array, string and dictionary field
 * an empty non-null value, so a node missing fields in its file still has usable containers. Clone
 * makes a working copy: MemberwiseClone copies every field, then option, param and branch get
 * their own containers so edits to them leave the original node unchanged. The preEvent and
 * postEvent arrays stay shared with the original.
 */
using System;
using System.Collections.Generic;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ストーリーグラフのノード。ノードファイル(Resources/{file}.json)はこのノードのリスト。
	/// </summary>
	[Serializable]
	public class RootNode
	{
		public	int		index;								// ファイル内のノード番号 (GoToNode)
		public	string	guid;								// ノードの識別子 (GetNameToGuid)
		public	string	Name;								// ノード名 (AdvName系ではシナリオファイル名)
		public	int		sceneType;							// SCENETYPE
		public	int		nodeModeType;						// NodeModeTypes
		public	string[]	option;							// スターターへ渡す引数
		public	string	tag;								// タグ ( "EoS;startJump;" のように ; 区切り)
		public	Dictionary<string, object>	param;			// ノード到達時に設定するパラメータ (ParameterGetter)
		public	string[]	preEvent;						// ノード到達時に呼ぶ関数 ( "SetStoryLog(0)" )
		public	string[]	postEvent;						// ノードを離れる時に呼ぶ関数
		public	string	MainBgm;							// ノードのBGM
		public	bool	stopBgm;							// BGMを止める
		public	bool	restorBgm;							// 同じBGMなら続きから
		public	float	bgmFadeOut;							// BGMのフェード時間
		public	Dictionary<string, string>	branch;			// 分岐ラベル → 次のノード名

		public RootNode()
		{
			index			= 0;
			guid			= "";
			Name			= "";
			sceneType		= SCENETYPE.none;
			nodeModeType	= (int)NodeModeTypes.Normal;
			option			= new string[0];
			tag				= "";
			param			= new Dictionary<string, object>();
			preEvent		= new string[0];
			postEvent		= new string[0];
			MainBgm			= "";
			stopBgm			= false;
			restorBgm		= false;
			bgmFadeOut		= 1.0f;
			branch			= new Dictionary<string, string>();
		}

		/// 進行中のノード (イベントが書き換えてもファイルのノードは変えない)
		public RootNode Clone()
		{
			RootNode node = (RootNode)MemberwiseClone();
			node.option	= option != null ? (string[])option.Clone() : null;
			// The new dictionary copies the key/value pairs, but the object values themselves are
			// still shared with the original node.
			node.param	= param != null ? new Dictionary<string, object>(param) : null;
			node.branch	= branch != null ? new Dictionary<string, string>(branch) : null;
			return node;
		}
	}
}
