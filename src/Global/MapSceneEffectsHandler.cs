/*
 * Plays particle effects chosen by index from an inspector-set list, each effect being a
 * GameObject whose child particle systems run together. Awake hides every effect. The two
 * coroutines must be started with StartCoroutine. An index outside the list throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MapSceneEffectsHandler : MonoBehaviour
{

	[SerializeField]
	private GameObject[] _effects;
    [SerializeField]
    private AudioClip[] _audios;

    private void Awake()
    {
        for (int i = 0; i < _effects.Length; i++)
        {
            _effects[i].SetActive(false);
        }
    }

    // Use this for initialization
    private void Start () {
		
	}
	
	// Update is called once per frame
	private void Update () {
		
	}

    private void LateUpdate()
    {
		
	}
    /// <summary>
    /// Moves the whole effect group; the effects follow as children of this transform.
    /// </summary>
    public void SetPosition(Vector3 p)
    {
        transform.position = p;
    }
    
    /// <summary>
    /// Starts the particles without activating the object, so this shows nothing for an effect
    /// Awake has hidden; the wait only delays the caller.
    /// </summary>
    public IEnumerator Play(int n,float tm)
    {
		
		ParticleSystem[] effect = _effects[n].transform.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in effect)
        {
            p.Play();
        }
		
		
        yield return (new WaitForSeconds(tm));
    }

    /// <summary>
    /// Shows the effect, plays its particles, waits tm seconds and hides it again. For example, tm
    /// 1.5 keeps it visible for 1.5 seconds.
    /// </summary>
    public IEnumerator PlayActive(int n, float tm)
    {
        _effects[n].SetActive(true);

        ParticleSystem[] effect = _effects[n].transform.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem p in effect)
        {
            p.Play();
        }
        yield return (new WaitForSeconds(tm));

        _effects[n].SetActive(false);
    }
}
