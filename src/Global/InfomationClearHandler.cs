/*
 * List item view for a simple list expander: OnDrawData shows the panel when the item's data is
 * present and hides it for null.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;

public class InfomationClearHandler : CoreMonoBehaviour, ISimpleListExpander
{
    [SerializeField, SetComponent("panel")]
    GameObject _panel;
    [SerializeField, SetComponent("panel/rank")]
    ValueControl _rank;
    [SerializeField, SetComponent("panel/name")]
    ValueControl _name;
    [SerializeField, SetComponent("panel/diff")]
    ValueControl _diff;
    [SerializeField, SetComponent("panel/rate")]
    ValueControl _rate;
    [SerializeField, SetComponent("panel/rank2")]
    ValueControl _rank2;

	void Start()
	{
		
	}

    void Update()
    {
        
    }

    public void OnDrawData ( object dat , bool en , int ix )
    {
        // Only whether data is present is checked, so empty slots get a hidden panel.
        _panel.SetActive ( dat != null );
    }
    
}
