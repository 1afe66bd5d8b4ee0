/*
 * Modal control whose first open marks it shown, unlocks input for the first time and shows the
 * invent view at index 0. Reopening while shown only unlocks input. Closing clears the shown flag
 * and locks input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

public class CreateInventControl : ControlBase, IModalStartDelay
{

    void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        CoreModalControl.Instance.ActiveModal(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void OnKeyUpdate()
    {
    }

    public override IEnumerator OnOpen()
    {
        // IsShow tells an already shown modal apart from a first open, so the view is shown only
        // once per open cycle.
        if (IsShow)
        {
            OnUnlockInput();
        }
        else
        {
            IsShow = true;

            OnUnlockInputFirst();

            InventScene.InventControl.OnShow(0);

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
        InventScene.InventControl.OnShow(0);
    }

}
