/// <summary>
/// A UIWindow subclass that adds no members of its own.
/// </summary>
public class UICastWindow : UIWindow
{
}
