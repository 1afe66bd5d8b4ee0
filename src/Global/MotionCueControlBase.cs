/*
 * Runs queued cues one after another for a subclass. Add enqueues a CUE holding a mode of type T
 * with optional arguments or a callback, and CueStart or CueStartWait starts a coroutine that
 * hands each cue to the abstract QueExec and waits for it before taking the next. _cueCoroutine is
 * cleared when the queue runs dry, which CueStartWait polls for.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



public abstract class MotionCueControlBase<T> : CoreSystem.CoreMonoBehaviour
{
	public class CUE
	{
		public T mode;
		public object[] option;
		public System.Action action;
        public CUE()
		{
			mode = default(T);
			option = null;
			action = null;
		}
	};

	public bool Kill = true;
	private Queue<CUE> _cue = new Queue<CUE>();
	private Coroutine _cueCoroutine;

	public abstract IEnumerator QueExec(CUE obj);

	private void Awake()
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

    private IEnumerator CueStartExec()
    {
        // The count is checked after each cue, so cues added during a run are executed in the same
        // run.
        while( _cue.Count > 0 )
		{
            CUE c = _cue.Dequeue();
            yield return QueExec(c);
        }
        _cueCoroutine = null;
    }

    public Coroutine CueStart()
	{
        _cueCoroutine = StartCoroutine(CueStartExec());
		return _cueCoroutine;
	}

    public IEnumerator CueStartWait()
    {
        // With nothing queued, CueStartExec would finish inside StartCoroutine and clear the field
        // before it is assigned, leaving it non-null and the wait endless.
        if( _cue.Count == 0 ) yield break;
        _cueCoroutine = StartCoroutine(CueStartExec());
        yield return new WaitUntil(() =>
        {
            return _cueCoroutine == null;
        });
    }

    private void CueKill()
	{
        StopCoroutine(_cueCoroutine);
        _cueCoroutine = null;
	}

    private void CueStop()
    {
        StopCoroutine(_cueCoroutine);
        _cueCoroutine = null;
    }
    public void Add( T m )
	{
		CUE c = new CUE();
		c.mode = m;
		_cue.Enqueue( c );
	}

	public void Add(T m, params object[] obj)
	{
		CUE c = new CUE();
		c.mode = m;
		// Options are copied into a new array, so later changes to the caller's array do not reach
		// the queued cue.
		c.option = new object[obj.Length];
		for (int i = 0; i < obj.Length; i++)
		{
			c.option[i] = obj[i];
		}
		_cue.Enqueue(c);
	}

	public void Add(T m, System.Action ac )
	{
		CUE c = new CUE();
		c.mode = m;
		c.action = ac;
		_cue.Enqueue(c);
	}

	public void Clear()
	{
		_cue.Clear();
	}
}
