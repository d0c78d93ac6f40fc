/// <summary>
/// One finisher of a game, in the order they finished.
/// </summary>
public class WinnerListDetails
{
	public Colors ColorPicked;
	public string Name;
	public int PlayerID;
}
