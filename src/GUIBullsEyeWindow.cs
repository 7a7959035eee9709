/*
 * Opens the window with its close button and lays one button over each puzzle cell that is neither
 * solved nor hinted, as NeedHint returns them in random order. Buttons are instantiated under the
 * window once and kept in a list; later openings reuse them and hide the surplus rather than
 * destroying it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIBullsEyeWindow : UIWindow
{
    public GUIBullseyeButton ButtonPrefab;
    public UIButton CloseButton;
    private List<GUIBullseyeButton> mAvailableButton = new List<GUIBullseyeButton>();

    public void OpenWindow()
    {
        CloseButton.Show(true, true);
        Open();
        var cells = GUICrossPuzzle.Instance.NeedHint(1000);
        var arrayCount = cells.Count >= mAvailableButton.Count ? cells.Count : mAvailableButton.Count;
    
        for (int index = 0; index < arrayCount; index++)
        {
            if (mAvailableButton.Count > index)
            {
                if(cells.Count > index)
                {
                    mAvailableButton[index].SetData(cells[index], this);
                }
                else
                {
                    mAvailableButton[index].DontShow();
                }
            }
            else
            {
                var button = Instantiate(ButtonPrefab, transform);
                mAvailableButton.Add(button);
                button.SetData(cells[index], this);
            }
        }
    }
}
