using UnityEngine;

/// <summary>
/// ExitSquare class is one of the five squares of a colour's exit lane, walked after 51 steps.
/// </summary>
public class ExitSquare : Square {

	/// <summary>
	/// Initializes a new instance of the <see cref="ExitSquare"/> class.
	/// </summary>
	/// <param name="Col">The colour whose lane it is.</param>
	/// <param name="num">Its place in the lane, 0 to 4.</param>
	public ExitSquare (Colors Col, int num) : base (Col, num)
	{
	}
}
