// The start program: it does the Unity engine's part for the scripts in src/. It builds the scene
// that they look up, runs the frames with the commands typed on standard input and prints the
// board as plain text. The art is a blank placeholder: every object is white unless set otherwise.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program {

	/// <summary>
	/// One frame lasts 1/60 s, and Run turns seconds into whole frames by rounding, so 0.2 s gives
	/// 12 frames and "wait 1" gives 60.
	/// </summary>
	const float frame = 1f / 60;
	// The same literals that Movement and Piece compare with, so that their exact checks hold.
	static readonly float[] grid = { -5.5f, -4.4f, -3.3f, -2.2f, -1.1f, 0f, 1.1f, 2.2f, 3.3f, 4.4f, 5.5f };
	/// <summary>
	/// Column letters in grid order: the square "D11" is column index 3 and row index 10, at (-2.2,
	/// 5.5).
	/// </summary>
	const string columns = "ABCDEFGHIJK";
	/// <summary>
	/// Kept as a reference because Find and the tag searches skip inactive objects, so Show could
	/// not look this marker up once it is hidden.
	/// </summary>
	static GameObject defenderkilling;

	static void Main () {
		Build();
		Run(0.2f);
		string line;
		// Ends at the end of input or once Application.Quit has cleared isPlaying.
		while (Application.isPlaying && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.FirstOrDefault(), argument = string.Join(" ", words.Skip(1));
			float seconds;
			KeyCode key;
			// "point" only moves the pointer and "click" also presses the left button; Engine.Step
			// clears both buttons and the key after one frame.
			if ((command == "click" || command == "point") && Point(words.Skip(1).ToArray())) {
				Input.buttons[0] = command == "click";
			} else if (command == "rclick") {
				Input.buttons[1] = true;
			} else if (command == "key" && Enum.TryParse(argument, out key)) {
				Input.key = key;
			} else if (command == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
				Run(seconds);
				continue;
			} else if (command == "show") {
				Show();
				continue;
			} else {
				// Nothing is pressed and no frame runs for a line that is not understood.
				Console.WriteLine("unknown command or name: " + line);
				continue;
			}
			// One frame sees the press, then 12 more let delayed Invoke calls and trigger messages
			// settle before the next command.
			Engine.Step(frame);
			Run(0.2f);
		}
		if (!Application.isPlaying) {
			Console.WriteLine("The game quit.");
		}
	}

	static void Run (float seconds) {
		for (int i = 0; i < Math.Round(seconds / frame) && Application.isPlaying; i++) {
			Engine.Step(frame);
		}
	}

	static GameObject Make (string name, string tag, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// The width is used for both x and y, and the depth for z.
	/// </summary>
	static Collider Box (GameObject o, float width, float depth) {
		Collider box = o.AddComponent<Collider>();
		box.size = new Vector3(width, width, depth);
		return box;
	}

	static void Build () {
		// The camera stands at z -10, so a pointer ray starts in front of every box and runs
		// towards +z.
		Make("MainCamera", "MainCamera", 0, 0, -10).AddComponent<Camera>();
		GameObject board = Make("Base", "Untagged", 0, 0, 1);
		// The 13-wide board spans -6.5 to 6.5 and sits behind the squares, which end at 6.0. A ray
		// at y 6.3 misses every square and hits Base, while over a square the square at z 0 is
		// nearer (9.5) than Base (10.5).
		Box(board, 13, 1);
		Movement movement = board.AddComponent<Movement>();
		movement.King = Prefab("KingPrefab", "King", "Def");
		movement.Attacker = Prefab("AttackerPrefab", "Attacker", "At");
		movement.Defender = Prefab("DefenderPrefab", "Defender", "Def");
		for (int column = 0; column < 11; column++) {
			for (int row = 0; row < 11; row++) {
				string square = columns[column] + "" + (row + 1);
				// Only the four corners and the centre get their own square name as a tag; every
				// other square stays Untagged.
				string tag = square == "A1" || square == "A11" || square == "K1" || square == "K11" || square == "F6" ? square : "Untagged";
				Box(Make(square, tag, grid[column], grid[row], 0), 1, 1);
			}
		}
		Make("AtTurn", "AtTurn", 0, 0, 0);
		Make("DefTurn", "DefTurn", 0, 0, 0);
		Make("TestThingy", "TestThingy", 0, 0, 0).renderer.material.color = Color.black;
		Make("DefVictory", "DefVictory", 0, -10, -3);
		Make("AtVictory", "AtVictory", 0, -10, -3);
		string[] buttons = { "NewGameB", "HowToB", "CreditsB", "QuitB" };
		for (int i = 0; i < buttons.Length; i++) {
			// The menu buttons stand at x 8.5 and y 3, 1, -1 and -3, beyond the board's right
			// edge.
			Box(Make(buttons[i], buttons[i], 8.5f, 3 - 2 * i, 0), 1, 1);
		}
		// Show reads a camera at x 70 as the how-to page and at x -70 as the credits page.
		Box(Make("HowToBackB", "BackB", 70, -3, 0), 1, 1);
		Box(Make("CreditsBackB", "BackB", -70, -3, 0), 1, 1);
		GameObject throne = Make("Throne", "Untagged", 0, 0, -2);
		// As a trigger it is skipped by pointer raycasts, so clicks reach the F6 square beneath
		// it.
		Box(throne, 1, 1).isTrigger = true;
		defenderkilling = Make("Defenderkilling", "Untagged", 0, 0, -3);
		throne.AddComponent<ActivateStuff>().Defenderkilling = defenderkilling;
	}

	// A prefab is kept inactive, out of the scene; its clones are active.
	static Piece Prefab (string name, string tag, string side) {
		GameObject piece = Make(name, tag, 0, 0, 0);
		Box(piece, 1, 1);
		// Deactivated before the script is added, so the engine never calls Start on the prefab
		// and its sensors are inactive through their parent.
		piece.SetActive(false);
		Piece script = piece.AddComponent<Piece>();
		// Each sensor sits one square (1.1) from the piece; tags such as "AtUp" or "DefLeft" come
		// from the side, and the King uses the defenders' "Def" tags.
		Sensor(piece, side + "Up", 0, 1.1f).AddComponent<PieceUp>();
		Sensor(piece, side + "Down", 0, -1.1f).AddComponent<PieceDown>();
		Sensor(piece, side + "Left", -1.1f, 0).AddComponent<PieceLeft>();
		Sensor(piece, side + "Right", 1.1f, 0).AddComponent<PieceRight>();
		return script;
	}

	// Its trigger box reaches the piece on the neighbouring square but not its own.
	static GameObject Sensor (GameObject piece, string tag, float x, float y) {
		GameObject sensor = Make(tag, tag, x, y, 0);
		sensor.transform.parent = piece.transform;
		// Worked case: the sensor and a neighbouring piece share a centre, and 0 < (0.5 + 1) / 2 =
		// 0.75, so they overlap; the sensor's own piece is 1.1 away, which is not below 0.75.
		Box(sensor, 0.5f, 0.5f).isTrigger = true;
		return sensor;
	}

	// Puts the pointer on a named object or on world coordinates X Y.
	static bool Point (string[] words) {
		float x, y;
		// A single word is tried as an object name and two words as world coordinates.
		GameObject target = words.Length == 1 ? GameObject.Find(words[0]) : null;
		if (target != null) {
			// WorldToScreenPoint subtracts the camera position, and ScreenPointToRay adds it back,
			// so the ray passes through the object's x and y.
			Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		} else if (words.Length == 2 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
			Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		} else {
			return false;
		}
		return true;
	}

	static void Show () {
		GameObject[] pieces = new[] { "King", "Attacker", "Defender" }.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();
		for (int row = 10; row >= 0; row--) {
			// The label is padded to two characters plus a space, so the letter for column A is
			// always at index 3.
			string line = (row + 1).ToString().PadLeft(2) + " ";
			for (int column = 0; column < 11; column++) {
				// Exact equality holds because pieces are placed at the same float literals as
				// grid.
				GameObject piece = pieces.FirstOrDefault(p => p.transform.position.x == grid[column] && p.transform.position.y == grid[row]);
				string letter = piece == null ? "." : piece.tag.Substring(0, 1);
				// The letter is the first letter of the tag (K, A or D), in lower case when the
				// piece is tinted; for example, a chosen attacker shows as "a".
				line += piece != null && piece.renderer.material.color != Color.white ? letter.ToLower() : letter;
			}
			Console.WriteLine(line);
		}
		Console.WriteLine("   " + columns);
		Console.WriteLine("AtTurn " + Colour("AtTurn") + ", DefTurn " + Colour("DefTurn") + ", TestThingy " + Colour("TestThingy"));
		float view = Camera.main.transform.position.x;
		Console.WriteLine("page: " + (view == 70 ? "how-to" : view == -70 ? "credits" : "board"));
		// A victory sign counts as shown only when it has been moved to y 0, from its start at y
		// -10.
		Console.WriteLine("DefVictory " + Shown(GameObject.Find("DefVictory").transform.position.y == 0) + ", AtVictory " + Shown(GameObject.Find("AtVictory").transform.position.y == 0) + ", Defenderkilling " + Shown(defenderkilling.activeSelf));
	}

	static string Colour (string tag) {
		Color c = GameObject.FindGameObjectWithTag(tag).renderer.material.color;
		// Any colour other than these three is reported as "tinted".
		return c == Color.white ? "white" : c == Color.gray ? "gray" : c == Color.black ? "black" : "tinted";
	}

	static string Shown (bool shown) {
		return shown ? "shown" : "hidden";
	}
}
