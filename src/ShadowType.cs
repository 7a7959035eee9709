/// <summary>
/// Shadow modes valued 0 to 2, with RealShadow as the default.
/// </summary>
public enum ShadowType
{
    RealShadow, FakeShadow2D, NoShadow
}
