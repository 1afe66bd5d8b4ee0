/*
 * One ranking row. Given unit data, it shows the job icon taken by job index from the job image
 * asset and the unit's unique text. Given null, it hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using DataSet;
using CoreSystem.Expander;

public class InfomationRankingHandler : CoreMonoBehaviour
{

    [SerializeField, SetComponent("panel")]
    GameObject _panel;
    [SerializeField, SetComponent("panel/icon")]
    Image _job;
    [SerializeField, SetComponent("panel/unique")]
    ValueControl _unique;
    [SerializeField, SetComponent("panel/value")]
    ValueControl _value;
    [SerializeField, SetAsset("JobImageObjects")]
    JobImageObject _jobs;
    [SerializeField]
    bool _attack;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetData(UnitData d)
    {
        if (d != null)
        {
            // The job value indexes the sprite array directly, so it must lie within the array's
            // bounds.
            _job.sprite = _jobs.sprites[d.unitDatas.job];
            _unique.text = d.unique;
            _panel.SetActive(true);
        }
        else
        {
            _panel.SetActive(false);
        }
    }

}
