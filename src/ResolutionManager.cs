/*
 * Applies one of three graphic presets by scaling the screen resolution, choosing a Unity quality
 * level and a shadow type, and persists the choice in PlayerPrefs. Awake restores the saved preset
 * and, when it was set manually, disables this component. Other code reads the static shadow and
 * quality properties or listens to OnGraphicChanged.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour
{
    public float MaxWidthSize = 1920;
    public float TimeToChangeQualityAuto;
    private static bool mManualSet = false;
    /// <summary>
    /// The resolution cap is computed once in Awake; SetResolotion scales it, so it must be set
    /// before any SetGraphic call.
    /// </summary>
    private static Vector2 mMaxResolution;
    private float mDeltaTime;
    private int mLowFpsTime;
    private float mLastCheckTime;
    private static ShadowType mCurrentShadowType=ShadowType.FakeShadow2D;
    private static GraphicQuality mGraphicQuality= GraphicQuality.High;

    public delegate void GraphicChangeCallBack(GraphicQuality graphicQuality);
    public static event GraphicChangeCallBack OnGraphicChanged;
    public static ShadowType CurrentShadowType => mCurrentShadowType;
    public static GraphicQuality CurrenGraphicQuality => mGraphicQuality;
    
    private void Awake()
    {
        GraphicInitialize();
    }

    private void SetMaxResolution()
    {
        if(Screen.width>=MaxWidthSize)
        {
            float ratio = (float)Screen.height / Screen.width;
            // Keeps the aspect ratio: a 2560×1440 screen with the 1920 cap gives 1920×1080.
            mMaxResolution = new Vector2(MaxWidthSize, MaxWidthSize * ratio);
        }
        else
        {
            mMaxResolution = new Vector2(Screen.width, Screen.height);
        }
    }

    public static void ChangeShadowType()
    {
        // Wraps NoShadow back to RealShadow and otherwise steps to the next enum value.
        SetShadowType(CurrentShadowType == ShadowType.NoShadow? ShadowType.RealShadow:CurrentShadowType + 1);
    }

    private static void SetShadowType(ShadowType type)
    {
        mCurrentShadowType = type;
    }

    private static void SetResolotion(float Level)
    {
        // 0 => 0
        // 1 => 1/8
        // 2 => 2/8
        // 3 => 3/8
        float value = Level / 8;
        // 6 => 6/8 = 3/4
        // 7 => 7/8
        // 8 => 8/8 = 1
        float x = mMaxResolution.x * value;
        float y = mMaxResolution.y * value;
        // With a 1920×1080 cap, Medium (6) gives 1440×810 and low (5) gives 1200×675, both in full
        // screen.
        Screen.SetResolution((int)x,(int)y,true);
    }
    public static void SetGraphic(GraphicQuality quality, bool Manual=false)
    {
        mGraphicQuality = quality;
        switch (quality)
        {
            case GraphicQuality.High:
                SetResolotion(8);
                QualitySettings.SetQualityLevel(2);
                SetShadowType(ShadowType.FakeShadow2D);
                break;
            case GraphicQuality.Medium:
                SetResolotion(6);
                QualitySettings.SetQualityLevel(1);
                SetShadowType(ShadowType.FakeShadow2D);
                break;
            case GraphicQuality.low:
                SetResolotion(5);
                QualitySettings.SetQualityLevel(0);
                SetShadowType(ShadowType.NoShadow);
                break;
        }
        PlayerPrefs.SetInt("Quality", (int)quality);
        // The manual flag is only ever written as 1, so a later automatic call leaves a stored
        // manual choice in place.
        if (Manual)
        {
            mManualSet = Manual;
            PlayerPrefs.SetInt("ManualGraphic", Manual ? 1 : 0);
        }
        PlayerPrefs.Save();
        // Subscribers are notified after the preferences are saved.
        OnGraphicChanged?.Invoke(quality);
    }

    /// <summary>
    /// High moves to Medium and every other value moves to low.
    /// </summary>
    private void SetGraphicForNextTime()
    {
        switch (CurrenGraphicQuality)
        {
            case GraphicQuality.High:
                SetGraphic(GraphicQuality.Medium);
                break;
            default:
                SetGraphic(GraphicQuality.low);
                break;
        }

    }

    private void GraphicInitialize()
    {
        SetMaxResolution();
        // With no saved value, GetInt returns 0, which casts to the enum's first member.
        mGraphicQuality = (GraphicQuality)PlayerPrefs.GetInt("Quality");
        mManualSet = PlayerPrefs.GetInt("ManualGraphic")==1;
        enabled = !mManualSet;
        SetGraphic(mGraphicQuality);
    }
}
