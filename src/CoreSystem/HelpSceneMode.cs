using UnityEngine;
using CoreSystem.Expander;

namespace CoreSystem
{
	/// <summary>
	/// <para>ヘルプ用シーン  HelpSceneMode.cs</para>
	/// <para>起動方法</para> 
	/// <para>    CoreSystem.HelpSceneMode.OnShow();</para>
	/// <para>終了方法はシーンのボタンによるイベント</para>
	/// </summary>
	public class HelpSceneMode : MonoBehaviour
	{
	    [SerializeField] string	_name;
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
        public	void	OnShow()
        {
		    HelpControl.OnShow();
	    }
	    /// <summary>
	    /// Loads the page list named by _name before showing; OnShow alone reuses the last list
	    /// set.
	    /// </summary>
	    public void OnHelpScene(ButtonEventData ev)
        {
            HelpControl.SetDataResource(_name);
            OnShow();
        }
    }
}
