/*
 * Wires the formation screen's battle and escape buttons to a controller supplied through
 * SetController, and throttles battle presses. SetController must run before either button is
 * pressed, since both handlers call the controller directly.
 */
using UnityEngine;
using UnityEngine.Events;
using Libra.Unity;
using System;

public class UIChooseArmy : Libra.Unity.UI.BaseUGUI
{
    [SerializeField]
    private GameObject escBtn;
    public GameObject battleBtn;

    private DateTime lastClickBattleTime;
    private IForamtionBack mController;
    public void SetController(IForamtionBack controller)
    {
        mController = controller;
        // Starting the clock here means a battle press within 500 ms of SetController is ignored
        // as well.
        lastClickBattleTime = DateTime.Now;
    }

    void Start()
    {
        AddBtnDelegateEvent(battleBtn, OnHandleBattle);
        AddBtnDelegateEvent(escBtn, OnHandleBtnEsc);

    }

    public void OnHandleBattle(GameObject btn)
    {
        // Presses 500 ms or less after the last accepted one are dropped without resetting the
        // clock; e.g. presses at 0, 300 and 700 ms after SetController accept only the 700 ms one.
        if ((DateTime.Now - lastClickBattleTime).TotalMilliseconds > 500)
        {
            lastClickBattleTime = DateTime.Now;
            mController.ClickBttle();
        }
        else
        {
            Debug.LogError("2yang2森破");
        }

    }

    public void OnHandleBtnEsc(GameObject btn)
    {
        mController.ClickEsc();
    }

    public interface IForamtionBack
    {
        void ClickEsc();
        void ClickBttle();
    }
}
