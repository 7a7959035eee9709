using UnityEngine;

public class SessionManager : MonoBehaviour
{
    private static SessionManager mInstance;
    public Color CommingSoonColor;
    public Color BlackColor;
    public Color WhiteColor;
    public Session[] Sessions;

    public static SessionManager Instance => mInstance;

    private void Awake()
    {
        mInstance = this;
    }
    /// <summary>
    /// firstLevelNumber is the running first level index in LevelManager.CrossLevels, and counter is the
    /// 1-based stage index across all sessions. Stage numbers restart at 1 in each session.
    /// </summary>
    private void Start()
    {
        int firstLevelNumber = 0;
        int counter = 0;
        for (int i = 0; i < Sessions.Length; i++)
        {
            Sessions[i].SetData(i);
            for (int j = 0; j < Sessions[i].Stages.Length; j++)
            {
                counter++;
                Sessions[i].Stages[j].SetData(j + 1, i, firstLevelNumber, counter);
                firstLevelNumber += Sessions[i].Stages[j].NumberOfLevels;
            }
        }
    }
}
