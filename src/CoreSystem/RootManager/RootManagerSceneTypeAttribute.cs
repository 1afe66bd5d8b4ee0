using System;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ルートクラスのスターター関数に付けるシーン種別。
	/// type = ノードの sceneType (SCENETYPE)、name = 種別名、scene = 読み込む Unity シーン名。
	/// </summary>
	[AttributeUsage( AttributeTargets.Method )]
	public class RootManagerSceneTypeAttribute : Attribute
	{
		public	int		type;
		public	string	name;
		public	string	scene;

		public RootManagerSceneTypeAttribute( int type, string name, string scene )
		{
			this.type	= type;
			this.name	= name;
			this.scene	= scene;
		}
	}
}
