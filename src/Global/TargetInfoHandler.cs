using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a target's land image and its life bar.
/// </summary>
public class TargetInfoHandler : CoreMonoBehaviour
{
    [SerializeField, SetComponent("land")] private Image _land;
    [SerializeField, SetAsset("LandImageObjects")] private LandImageObject _landImage;
    [SerializeField, SetComponent("life")] private ValueControl _lifebar;
    
    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

	/// <summary>
	/// Only the bar's first value and maximum pair is driven here.
	/// </summary>
	private void SetLife(float now, float max)
	{
        _lifebar.value1 = now;
        _lifebar.max1 = max;
	}

    public void SetData(DataSet.DivisionData d)
	{
	}
}
