// Does Unity's part for the game: makes the Managers object, loads the scenes that Scenes.cs
// builds, runs the frames and takes typed taps, and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pokkt.PokktAds;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// Drives the game from typed commands in place of Unity's player loop. Boot resets Engine and the
/// ad and billing services, seeds Random, builds the persistent Managers object and loads Loading.
/// Each Run applies one command, then Settle steps 30 frames per second of game time and prints
/// only what changed since the last print. Begin and End bracket every call, sending console output
/// through Tee so the same text is both shown and returned. pagesShown and textsShown outlive calls
/// so that differences are taken against the previous call.
/// </summary>
public class Host
{
	StringWriter output;
	TextWriter console;
	/// <summary>
	/// A page missing here reads as hidden, so a page already active at the first Settle prints
	/// "shown".
	/// </summary>
	Dictionary<string, bool> pagesShown = new Dictionary<string, bool> ();
	/// <summary>
	/// Holds null for objects that were inactive, so a text that reappears unchanged is printed
	/// again.
	/// </summary>
	Dictionary<Behaviour, string> textsShown = new Dictionary<Behaviour, string> ();

	/// <summary>Starts the game afresh: the Managers object, then the Loading scene, which loads the menu.</summary>
	public string Boot (int seed)
	{
		Begin ();
		Engine.Reset ();
		// A new scene fills Scenes.pages with new objects, so the old flags are dropped and its
		// visible pages print as shown.
		Engine.SceneLoaded += name => {
			pagesShown.Clear ();
			Print ("scene loaded: " + name);
		};
		VideoAd.Reset ();
		BillingStore.Reset ();
		// With the same seed the game's Random draws repeat, so Program's --seed replays a
		// session.
		UnityEngine.Random.InitState (seed);
		Scenes.Register ();
		pagesShown.Clear ();
		textsShown.Clear ();
		// Managers comes before Loading so the Awake of its components has set their static
		// Instance fields before scene scripts use them.
		Engine.Build (Scenes.Managers);
		Engine.LoadScene ("Loading");
		return Settle (2f);
	}

	/// <summary>Runs one typed command; returns what it printed, or null for quit.</summary>
	public string Run (string line)
	{
		// Splits into at most three words, and the third keeps its inner spaces: "type Name red
		// fox" gives field Name and text "red fox".
		string[] words = line.Trim ().Split (new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return "";
		}
		Begin ();
		float seconds = 1f;
		try {
			switch (words [0]) {
			case "quit":
				End ();
				// Program's read loop stops on null; End runs first so the console is put back.
				return null;
			case "buttons":
				Print (string.Join (" ", Tappable ().Select (c => c.name).Distinct ()));
				Print ("inputs: " + string.Join (" ", Inputs ().Select (c => c.name).Distinct ()));
				// buttons and board print without running frames or Settle, so they change nothing
				// and print no status line.
				return End ();
			case "board":
				Board ();
				return End ();
			case "wait":
				// The invariant culture makes "0.5" mean 15 frames on any locale; a bad number
				// throws and is logged below.
				seconds = words.Length > 1 ? float.Parse (words [1], System.Globalization.CultureInfo.InvariantCulture) : 1f;
				break;
			case "type":
				Type (words.Length > 1 ? words [1] : "", words.Length > 2 ? words [2] : "");
				break;
			case "back":
				// Escape is held for exactly one frame, so scripts polling it see one back press
				// and not one per settle frame.
				Input.heldKeys.Add (KeyCode.Escape);
				Engine.Frame ();
				Input.heldKeys.Remove (KeyCode.Escape);
				break;
			case "offline":
				Application.internetReachability = NetworkReachability.NotReachable;
				break;
			case "online":
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "focus":
				// The four broadcasts mimic the app going to the background and coming back.
				Engine.Broadcast ("OnApplicationPause", true);
				Engine.Broadcast ("OnApplicationFocus", false);
				Engine.Broadcast ("OnApplicationPause", false);
				Engine.Broadcast ("OnApplicationFocus", true);
				break;
			default:
				Tap (words [0]);
				break;
			}
		} catch (Exception e) {
			// A failing command is logged, and Settle still runs so the output shows the state it
			// left.
			Engine.LogException (e);
		}
		return Settle (seconds);
	}

	/// <summary>From here to End, what is printed (the host's lines, Debug.Log, the stand-ins) is also kept.</summary>
	void Begin ()
	{
		// The real console is kept from the first call, so a Begin never wraps one Tee inside
		// another.
		console = console ?? Console.Out;
		output = new StringWriter ();
		Console.SetOut (new Tee (console, output));
	}

	void Print (string line)
	{
		Console.WriteLine (line);
	}

	string End ()
	{
		Console.SetOut (console);
		return output.ToString ();
	}

	/// <summary>
	/// Copies each character to both writers; the base class routes its other Write overloads into
	/// these two.
	/// </summary>
	class Tee : TextWriter
	{
		TextWriter first, second;

		public Tee (TextWriter first, TextWriter second)
		{
			this.first = first;
			this.second = second;
		}

		public override System.Text.Encoding Encoding { get { return first.Encoding; } }

		public override void Write (char value)
		{
			first.Write (value);
			second.Write (value);
		}

		public override void Write (string value)
		{
			first.Write (value);
			second.Write (value);
		}
	}

	/// <summary>Runs the frames, then prints the pages, texts and button pictures that changed, and the status line.</summary>
	string Settle (float seconds)
	{
		// At 30 frames per simulated second, rounded: wait 0.5 runs 15 frames and wait 0 runs
		// none.
		for (int frame = 0; frame < Math.Round (seconds * 30); frame++) {
			Engine.Frame ();
		}
		foreach (KeyValuePair<string, GameObject> page in Scenes.pages) {
			// Unity's bool conversion makes a destroyed page count as hidden.
			bool shown = page.Value && page.Value.activeInHierarchy;
			bool before;
			pagesShown.TryGetValue (page.Key, out before);
			if (shown != before) {
				Print ((shown ? "shown: " : "hidden: ") + page.Key);
			}
			pagesShown [page.Key] = shown;
		}
		foreach (Behaviour shown in Components<Behaviour> ()) {
			// An Image is reported only when it sits on a Button, by its sprite's name; other
			// Behaviours give an empty value and are skipped.
			Image image = shown is Image && shown.GetComponent<Button> () ? (Image)shown : null;
			string value = shown is Text ? ((Text)shown).text : (image && image.sprite ? image.sprite.name : "");
			string before;
			if (shown.gameObject.activeInHierarchy && value != "" && (!textsShown.TryGetValue (shown, out before) || before != value)) {
				Print (shown.name + ": " + value);
			}
			textsShown [shown] = shown.gameObject.activeInHierarchy ? value : null;
		}
		Print ("[" + Engine.sceneName + "] state: " + StaticVariables.mGameState + ", coins: " + StaticVariables.iTotalCoins);
		return End ();
	}

	static IEnumerable<T> Components<T> () where T : Component
	{
		// Collects in Engine.Objects order, which is why Tap and Type take the last match.
		return Engine.Objects.SelectMany (go => go.GetComponents<T> ());
	}

	static bool TakesTaps (Behaviour control)
	{
		if (!control.gameObject.activeInHierarchy || !control.enabled) {
			return false;
		}
		Button button = control as Button;
		Image image = control.GetComponent<Image> ();
		// A Button also needs its Image to take raycasts; anything else is treated as a Toggle,
		// since callers pass only these two kinds.
		return button != null ? button.interactable && (image == null || image.raycastTarget) : ((Toggle)control).interactable;
	}

	static IEnumerable<Behaviour> Tappable ()
	{
		return Components<Behaviour> ().Where (c => (c is Button || c is Toggle) && TakesTaps (c));
	}

	static IEnumerable<InputField> Inputs ()
	{
		return Components<InputField> ().Where (c => c.gameObject.activeInHierarchy && c.enabled);
	}

	void Tap (string name)
	{
		// Several pages have a button called Close; inactive ones are skipped, and among the
		// active ones the last built wins.
		Behaviour control = Components<Behaviour> ().LastOrDefault (c => (c is Button || c is Toggle) && c.name == name && c.gameObject.activeInHierarchy);
		if (control == null) {
			Print ("no " + name + " on screen");
		} else if (!TakesTaps (control)) {
			Print (name + " does not take taps");
		} else if (control is Button) {
			((Button)control).onClick.Invoke ();
		} else {
			Toggle toggle = (Toggle)control;
			// A grouped toggle is always switched on, as a tap on a radio choice would do; a lone
			// toggle flips.
			toggle.isOn = toggle.group != null || !toggle.isOn;
		}
	}

	void Type (string name, string text)
	{
		InputField field = Inputs ().LastOrDefault (c => c.name == name);
		if (field == null) {
			Print ("no input " + name + " on screen");
			return;
		}
		field.text = text;
		// onEndEdit is raised here so that listeners acting on a finished edit run as if the user
		// had left the field.
		field.onEndEdit.Invoke (text);
	}

	/// <summary>Prints the dice face and where each piece stands, read off the objects' positions.</summary>
	void Board ()
	{
		if (Scenes.board == null || !Scenes.board.track) {
			Print ("no board on screen");
			return;
		}
		// The first active dice image gives the face; its parent's name, Seat plus the seat
		// number, is printed as the turn.
		Image dice = Scenes.board.diceResults.FirstOrDefault (d => d.gameObject.activeInHierarchy);
		Print ("dice: " + (dice != null && dice.sprite != null ? dice.sprite.name : "-") + ", turn: " + (dice != null ? dice.transform.parent.name : "-"));
		foreach (GameObject[] seat in Scenes.board.pieces) {
			if (seat [0].activeSelf) {
				Print (string.Join (", ", seat.Select (p => p.name + " " + Place (p))));
			}
		}
	}

	string Place (GameObject piece)
	{
		Scenes.BoardLayout b = Scenes.board;
		Vector3 at = piece.transform.position;
		// Checks are made in the order nest, track cell, lane cell; a piece matching none lies
		// between cells.
		if (Near (at, b.nests [piece])) {
			return "nest";
		}
		for (int i = 0; i < b.track.childCount; i++) {
			if (Near (at, b.track.GetChild (i).position)) {
				return "track " + i;
			}
		}
		for (int lane = 0; lane < 4; lane++) {
			for (int i = 0; i < 6; i++) {
				if (Near (at, b.lanes [lane] [i].position)) {
					// Lane cell 5 is the innermost one, reported as home.
					return i == 5 ? "home" : "lane " + i;
				}
			}
		}
		return "moving";
	}

	static bool Near (Vector3 a, Vector3 b)
	{
		// Uses a 40-by-40 box and ignores z; track cells on the radius-400 ring are about 48 units
		// apart, so at most one cell matches.
		return Math.Abs (a.x - b.x) < 20 && Math.Abs (a.y - b.y) < 20;
	}
}
