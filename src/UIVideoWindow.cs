/// <summary>
/// Free coins for a rewarded video; the video is requested whenever the window shows.
/// </summary>
public class UIVideoWindow : UIWindow
{
    public int CoinReward = 50;

    private void OnEnable()
    {
        AdManager.PrepareAdd(AdZoneType.FreeCoin);
    }

    /// <summary>
    /// The reward is paid only when the video reports it was watched to the end.
    /// </summary>
    public void Watch_OnClick()
    {
        SoundManager.Instance.RegularButtonPlay();
        AdManager.ShowAdd(AdZoneType.FreeCoin, OnVideoWatched);
    }

    private void OnVideoWatched()
    {
        Player.Instance.AddCoin(CoinReward);
        Close();
    }
}
