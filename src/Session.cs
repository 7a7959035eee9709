/// <summary>
/// A group of stages; SessionManager numbers it by its place in Sessions.
/// </summary>
[System.Serializable]
public class Session
{
    public Stage[] Stages;
    private int mNumber;

    /// <summary>
    /// 1-based, like the stage numbers: index 0 gives session 1.
    /// </summary>
    public int Number => mNumber;

    public void SetData(int index)
    {
        mNumber = index + 1;
    }
}
