/// <summary>
/// The settings page's entry and exit animations, the same as the menu page's.
/// </summary>
public class OtherAnimationHandler : MenuAnimationHandler
{
}
