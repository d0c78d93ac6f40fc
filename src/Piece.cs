using UnityEngine;

/// <summary>
/// Piece class represents a game piece that can be moved.
/// It is each piece unique ID number, is color it was determened to be, wether it alive, is its active, 
/// #steps it has taken, its current position on the board, and its goal. 
/// </summary>
public class Piece : BoardObject
{
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Piece"/> is active.
	/// </summary>
	/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
	private bool isActive;
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Piece"/> is knock.
	/// </summary>
	/// <value><c>true</c> if knock; otherwise, <c>false</c>.</value>
	private bool isKnock;
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Piece"/> is alive.
	/// </summary>
	/// <value><c>true</c> if alive; otherwise, <c>false</c>.</value>
	private bool isAlive;
	
	/// <summary>
	/// its ID.
	/// </summary>
	private int   ID;
	/// <summary>
	/// Gets or sets the steps.
	/// </summary>
	/// <value>The steps.</value>
	private int   steps;
	/// <summary>
	/// Gets or sets the position.
	/// </summary>
	/// <value>The position.</value>
	private int   position;
	
	/// <summary>
	/// The board size.
	/// </summary>
	private int   boardSize = 52;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="BoardObject.Piece"/> class.
	/// </summary>
	/// <param name="col">Col.</param>
	/// <param name="SentID">Sent I.</param>
	public Piece (Colors col, int SentID){
		// A new piece starts alive and inactive, with zero steps and position 0. Knock is left at
		// false.
		ID       = SentID;
		color    = col;
		isAlive  = true;
		isActive = false;
		steps    = 0;
		position = 0;
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Piece"/> is active.
	/// </summary>
	/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
	public bool Active {
		get{
			return isActive;
		}
		set{
			isActive = value;
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Piece"/> is knock.
	/// </summary>
	/// <value><c>true</c> if knock; otherwise, <c>false</c>.</value>
	public bool Knock {
		get {
			return isKnock;
		}
		set {
			isKnock = value;
		}
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="BoardObject.Piece"/> is alive.
	/// </summary>
	/// <value><c>true</c> if alive; otherwise, <c>false</c>.</value>
	public bool Alive {
		get{
			return isAlive;
		}
		set{
			isAlive = value;
		}
	}
	
	/// <summary>
	/// Gets or sets the piece identifier.
	/// </summary>
	/// <value>The piece identifier.</value>
	public int PieceId {
		get{
			return ID;
		}
		set{
			ID = value;
		}
	}
	
	/// <summary>
	/// Gets or sets the steps.
	/// </summary>
	/// <value>The steps.</value>
	public int Steps {
		get{
			return steps;
		}
		set{
			steps = value;
		}
	}
	
	/// <summary>
	/// Gets or sets the position.
	/// </summary>
	/// <value>The position.</value>
	public int Position {
		get{
			return position;
		}
		// Set Steps before Position, because this setter reads the current steps to decide whether
		// to wrap.
		set{
			// Wraps only once, and only while the piece is on its first lap. With boardSize 52 and
			// steps 10, setting 55 stores 3. Once steps reaches 52, the value is kept as given.
			// Before that, 104 or more is cut by 52 only once, so 110 stores 58.
			position = value;
			//encompass change of destination position if beyond 51
            
			if (position >= boardSize && steps < boardSize){
				position = position - boardSize;							
			}
		}
	}

   /// <summary>
	/// Gets or sets the color.
	/// </summary>
	/// <value>The color.</value>
	public Colors Color {
		get{
			return color;
		}
		set{
			color = value;
		}
	}
	
	/// <summary>
	/// Returns a <see cref="System.String"/> that represents the current <see cref="Piece"/>.
	/// </summary>
	/// <returns>A <see cref="System.String"/> that represents the current <see cref="Piece"/>.</returns>
	public override string ToString ()
	{
		return string.Format ("[Piece: Active={0}, Alive={1}, PieceId={2}, Steps={3}, Position={4},color: {5}]", Active, Alive, PieceId, Steps, Position,Color);
	}
	
}
