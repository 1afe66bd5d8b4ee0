/*
 * Modal screen whose two button handlers open the options view, the second passing true. On Start
 * it registers itself with CoreModalControl, and its open and close hooks toggle IsShow and input
 * locking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Expander;
using CoreSystem;

public class CreateOptionControl : ControlBase, IModalStartDelay
{
    
    void Awake()
    {
        
    }
    // Use this for initialization
    void Start()
    {
        CoreModalControl.Instance.ActiveModal(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public override void OnKeyUpdate()
    {
    }

    /// <summary>
    /// The first open sets IsShow and uses OnUnlockInputFirst; later opens while already shown only
    /// call OnUnlockInput.
    /// </summary>
    public override IEnumerator OnOpen()
    {
        if (IsShow)
        {
            OnUnlockInput();
        }
        else
        {
            IsShow = true;
            OnUnlockInputFirst();
        }

        yield break;
    }


    public override IEnumerator OnClose()
    {
        IsShow = false;
        OnlockInput();
        yield break;
    }

    public void Test1(ButtonEventData e)
    {
        OptionControl.OnShow();
    }

    public void Test2(ButtonEventData e)
    {
        OptionControl.OnShow(true);
    }
}
