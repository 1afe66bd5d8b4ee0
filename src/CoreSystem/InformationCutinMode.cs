using UnityEngine;
using CoreSystem.Expander;

namespace CoreSystem
{
	/// <summary>
	/// <para>インフォメーション用シーン  InformationCutinMode.cs</para>
	/// <para>起動方法</para> 
	/// <para>    CoreSystem.InformationCutinMode.OnShow();</para>
	/// <para>終了方法はシーンのボタンによるイベント</para>
	/// </summary>
	public class InformationCutinMode : MonoBehaviour
	{
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
        public	void	OnShow()
        {
	    }
	    /// <summary>
	    /// Has the same ButtonEventData signature as HelpSceneMode's handler, so scene buttons can
	    /// bind to it.
	    /// </summary>
	    public void OnHelpScene(ButtonEventData ev)
        {
        }
    }
}
