/*
 * Reusable dialog window with a text, an OK button and, for questions only, a No button. Show
 * stores the callbacks, which run when the matching button is clicked, and the window closes after
 * either click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIDialogBox : UIWindow {
    public Text DialogText;
    public GameObject OkButton;
    public GameObject NoButton;
    private Action mOkAction;
    private Action mNoAction;

    public void Show(DialogType type, string FaDialog, Action okClickAction = null, Action noAction = null)
    {
       
        NoButton.SetActive(type == DialogType.Question);
        OkButton.SetActive(true);
        // The OK label switches between an answer to a question and a plain acknowledgement.
        OkButton.GetComponentInChildren<Text>().text = type == DialogType.Question ? "بله" : "باشه";
        DialogText.text = FaDialog;
        mOkAction = okClickAction;
        mNoAction = noAction;
        Open();
    }

    public void Ok_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        // Both callbacks are optional; a null one just closes the dialog.
        if (mOkAction != null) {
            mOkAction();
        }
        Close();
    }
    public void No_OnClick()
    {
        if (mNoAction != null) {
            mNoAction();
        }
        Close();
    }
}
