/*
 * Pools dialog boxes. Show takes the first pooled box whose GameObject is inactive. If every
 * pooled box is active, it instantiates a new one under this transform and adds it to the pool, so
 * several dialogs can be open at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class UIDialogBoxManager : MonoBehaviour
{
    public UIDialogBox DialogPrefab;
    private List<UIDialogBox> mDialogBoxes = new List<UIDialogBox>();

    public void Show(DialogType type, string FaDialog, Action okClickAction = null, Action noAction = null)
    {
        NextDialog().Show(type, FaDialog, okClickAction, noAction);
    }

    private UIDialogBox NextDialog()
    {
        foreach (UIDialogBox uiDialogBox in mDialogBoxes) {
            if (!uiDialogBox.gameObject.activeSelf) {
                return uiDialogBox;
            }
        }
        UIDialogBox dialog = Instantiate(DialogPrefab,transform);
        mDialogBoxes.Add(dialog);
        return dialog;
    }
}
