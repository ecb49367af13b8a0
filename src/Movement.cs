/*
 * Runs a two-sided board game of Attackers, Defenders and a King. It spawns 37 pieces on an 11 by
 * 11 grid spaced 1.1 units from -5.5 to 5.5, then each frame raycasts from the mouse to drive the
 * menu buttons, piece selection and moves. The string turn decides which side may pick a piece,
 * and ChangeTurn flips it and repaints the turn indicators. A move must follow a row or column,
 * and it is blocked when the ray from the piece hits something other than eight marker tags. The
 * static Won flag, set when the King is gone or reaches a winning tag, freezes play until
 * ResetBoard respawns everything.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	public Piece King;
	public Piece Attacker;
	public Piece Defender;
	
	private RaycastHit mouse;
	
	/// <summary>
	/// Compared directly with piece tags; only "Attacker" and "Defender" are used, and the King is
	/// picked on the Defender's turn.
	/// </summary>
	string turn = "Attacker";

	/// <summary>
	/// Static, so every Movement instance shares it; null means nothing is picked, which is the
	/// state after each move or right-click.
	/// </summary>
	static GameObject selected;
	
	/// <summary>
	/// While true, Update skips CheckKing, selection and moves, leaving only the menu buttons
	/// working until ResetBoard clears it.
	/// </summary>
	public static bool Won;
	private static bool started;
	
	public Transform other;
	
	/// <summary>
	/// Recomputed on every frame that a piece is selected and the mouse is over something: true
	/// when the path ray meets an obstacle before the hovered object.
	/// </summary>
	private bool disablemove;
	
	/// <summary>
	/// Index 0 holds the King, 1 to 12 the Defenders and 13 to 36 the Attackers; ResetBoard
	/// overwrites the same slots.
	/// </summary>
	public static Piece[] nappulat;
	
	public GameObject[] attackers;
	public GameObject[] defenders;

	void Start () {
        // Defenders form a diamond within two steps of the King at the origin. Attackers sit in
        // four groups of six: five along each outer edge at ±5.5 and one a step inward at ±4.4.
        // Every piece sits at z = -2, the depth the move code also uses for targets.
        nappulat = new Piece[37];
		nappulat[0] = Instantiate(King, new Vector3(0, 0, -2), Quaternion.identity) as Piece;
		nappulat[1] = Instantiate(Defender, new Vector3(0, 2.2f, -2), Quaternion.identity) as Piece;
		nappulat[2] = Instantiate(Defender, new Vector3(-1.1f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[3] = Instantiate(Defender, new Vector3(0, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[4] = Instantiate(Defender, new Vector3(1.1f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[5] = Instantiate(Defender, new Vector3(-2.2f, 0, -2), Quaternion.identity) as Piece;
		nappulat[6] = Instantiate(Defender, new Vector3(-1.1f, 0, -2), Quaternion.identity) as Piece;
		nappulat[7] = Instantiate(Defender, new Vector3(1.1f, 0, -2), Quaternion.identity) as Piece;
		nappulat[8] = Instantiate(Defender, new Vector3(2.2f, 0, -2), Quaternion.identity) as Piece;
		nappulat[9] = Instantiate(Defender, new Vector3(-1.1f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[10] = Instantiate(Defender, new Vector3(0, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[11] = Instantiate(Defender, new Vector3(1.1f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[12] = Instantiate(Defender, new Vector3(0, -2.2f, -2), Quaternion.identity) as Piece;
		nappulat[13] = Instantiate(Attacker, new Vector3(-2.2f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[14] = Instantiate(Attacker, new Vector3(-1.1f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[15] = Instantiate(Attacker, new Vector3(0, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[16] = Instantiate(Attacker, new Vector3(1.1f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[17] = Instantiate(Attacker, new Vector3(2.2f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[18] = Instantiate(Attacker, new Vector3(0, 4.4f, -2), Quaternion.identity) as Piece;
		nappulat[19] = Instantiate(Attacker, new Vector3(-5.5f, 2.2f, -2), Quaternion.identity) as Piece;
		nappulat[20] = Instantiate(Attacker, new Vector3(-5.5f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[21] = Instantiate(Attacker, new Vector3(-5.5f, 0, -2), Quaternion.identity) as Piece;
		nappulat[22] = Instantiate(Attacker, new Vector3(-5.5f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[23] = Instantiate(Attacker, new Vector3(-5.5f, -2.2f, -2), Quaternion.identity) as Piece;
		nappulat[24] = Instantiate(Attacker, new Vector3(-4.4f, 0, -2), Quaternion.identity) as Piece;
		nappulat[25] = Instantiate(Attacker, new Vector3(5.5f, 2.2f, -2), Quaternion.identity) as Piece;
		nappulat[26] = Instantiate(Attacker, new Vector3(5.5f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[27] = Instantiate(Attacker, new Vector3(5.5f, 0, -2), Quaternion.identity) as Piece;
		nappulat[28] = Instantiate(Attacker, new Vector3(5.5f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[29] = Instantiate(Attacker, new Vector3(5.5f, -2.2f, -2), Quaternion.identity) as Piece;
		nappulat[30] = Instantiate(Attacker, new Vector3(4.4f, 0, -2), Quaternion.identity) as Piece;
		nappulat[31] = Instantiate(Attacker, new Vector3(-2.2f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[32] = Instantiate(Attacker, new Vector3(-1.1f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[33] = Instantiate(Attacker, new Vector3(0, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[34] = Instantiate(Attacker, new Vector3(1.1f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[35] = Instantiate(Attacker, new Vector3(2.2f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[36] = Instantiate(Attacker, new Vector3(0, -4.4f, -2), Quaternion.identity) as Piece;
		
		Debug.Log("Initialized");
		
		// The game opens on the Attacker's turn, so the waiting side's indicator is grey, matching
		// what ChangeTurn paints.
		GameObject.FindGameObjectWithTag("DefTurn").renderer.material.color = Color.gray;
		
		// Index i picks the letter A to K and j the number, so i = 3, j = 7 gives "C7"; row and
		// column 0 stay null.
		string[,] squareNames = new string[12, 12];
		
		for (int i = 1; i < 12; i++)
		{
 		for (int j = 1; j < 12; j++)
 		{
   			if (i == 1)
    			{
     				squareNames[i,j]="A" + j;
    			}
    			if (i == 2)
    			{
     				squareNames[i,j]="B" + j;
    			}
    			if (i == 3)
    			{
     				squareNames[i,j]="C" + j;
    			}
    			if (i == 4)
    			{
     				squareNames[i,j]="D" + j;
    			}
    			if (i == 5)
    			{
     				squareNames[i,j]="E" + j;
    			}
    			if (i == 6)
    			{
     				squareNames[i,j]="F" + j;
    			}
    			if (i == 7)
    			{
     				squareNames[i,j]="G" + j;
    			}
    			if (i == 8)
    			{
     				squareNames[i,j]="H" + j;
    			}
    			if (i == 9)
    			{
     				squareNames[i,j]="I" + j;
    			}
    			if (i == 10)
    			{
     				squareNames[i,j]="J" + j;
    			}
    			if (i == 11)
    			{
     				squareNames[i,j]="K" + j;
    			}
 		}
		}

	}

	void Update () {
		
		// The hit under the cursor is stored in mouse, which the menu checks, selection, moves and
		// the OnMouse handlers all read; a miss leaves mouse.collider null.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Physics.Raycast(ray, out mouse, 1000);
		
		if (Input.GetMouseButtonDown(0) && mouse.collider != null && mouse.collider.tag == "NewGameB")
		{
			ResetBoard();
			turn = "Attacker";
		}
		
		if (Input.GetMouseButtonDown(0) && mouse.collider != null && mouse.collider.tag == "HowToB")
		{
			// Menu screens are reached by sliding the main camera sideways: x = 70 for HowToB, x =
			// -70 for CreditsB, and x = 0 back at the board.
			GameObject.Find("MainCamera").transform.position = new Vector3(70, 0, -10);
		}
		else if (Input.GetMouseButtonDown(0) && mouse.collider != null && mouse.collider.tag == "CreditsB")
		{
			GameObject.Find("MainCamera").transform.position = new Vector3(-70, 0, -10);
		}
		else if (Input.GetMouseButtonDown(0) && mouse.collider != null && mouse.collider.tag == "BackB"  || Input.GetKeyDown(KeyCode.Backspace))
		{
			// Reached by a click on BackB or by Backspace alone, since && binds tighter than || in
			// the condition.
			Debug.Log("Going back!");
			GameObject.Find("MainCamera").transform.position = new Vector3(0, 0, -10);
		}
		else if (Input.GetMouseButtonDown(0) && mouse.collider != null && mouse.collider.tag == "QuitB")
		{
			Application.Quit();
		}
		
		if (Won != true)
		{
		
		// A missing King ends the game for the Attackers; CheckKing also shows their banner.
		Won = CheckKing();
		
		// Escape quits only while TestThingy is white, which ChangeTurn sets and ChangeIt turns
		// black one second later.
		if (GameObject.FindGameObjectWithTag("TestThingy").renderer.material.color == Color.white && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		// Stops the right-button check below from dropping a piece in the same frame it was
		// picked.
		bool justSelected = false;
		
		if (Input.GetMouseButtonDown(0) && mouse.collider != null) 
		{
			if (mouse.collider.tag == "King" || mouse.collider.tag == "Attacker" || mouse.collider.tag == "Defender") 
			{
				if (mouse.collider.tag == turn || (mouse.collider.tag == "King" && turn == "Defender"))
				{
					if (selected != null)
					{
					selected.renderer.material.color = Color.white;
					}
					
					selected = mouse.collider.gameObject;

					selected.renderer.material.color = Color.grey;
					Debug.Log(selected.name + " chosen");
					justSelected = true;
				}
			}
		}
		
		// GetMouseButton is true on every frame the right button is held, so holding it keeps
		// cancelling any selection.
		if (!justSelected && Input.GetMouseButton(1) && selected != null)
		{
			if (selected.tag == "King" || selected.tag == "Attacker" || selected.tag == "Defender") 
			{
				Debug.Log("Removed");
				selected.renderer.material.color = Color.white;
				selected = null;
			}
		}

		if (selected != null && mouse.collider != null)
		{
		// The destination takes the hovered object's x and y at the pieces' depth of -2, so any
		// hovered collider gives a candidate target.
		Vector3 target = new Vector3(mouse.collider.gameObject.transform.position.x, mouse.collider.gameObject.transform.position.y, -2);
		float dist = Vector3.Distance(selected.transform.position, target);
		Vector3 direction = new Vector3((mouse.collider.gameObject.transform.position.x - selected.transform.position.x),(mouse.collider.gameObject.transform.position.y - selected.transform.position.y), 0);
		Debug.DrawRay(selected.transform.position, direction, Color.green);
		RaycastHit hit;
		// The ray runs from the piece toward the target for exactly the distance between them, so
		// only colliders in between count. A hit on one of the eight direction tags is ignored,
		// and any other hit, such as another piece, blocks the move.
		if (Physics.Raycast (selected.transform.position, direction, out hit, dist)){
		if (hit.collider.gameObject.tag == "AtUp" || hit.collider.gameObject.tag == "AtDown" || hit.collider.gameObject.tag == "AtLeft" || hit.collider.gameObject.tag == "AtRight" || hit.collider.gameObject.tag == "DefUp" || hit.collider.gameObject.tag == "DefDown" || hit.collider.gameObject.tag == "DefLeft" || hit.collider.gameObject.tag == "DefRight")
			{
			disablemove = false;
   			}
   		else
   			{
			 disablemove = true;
			}
		}
		else{disablemove = false;}
		
		
		// Each move below also needs the hovered object not to be named Base and not to be a
		// piece, a left click on this frame, and an exact float match of x or y with the piece.
		if (disablemove == false)
		{
		if (selected.tag == "Attacker" || selected.tag == "Defender") 
		{
        		if (mouse.collider.name != "Base")
        		{
        		if (mouse.collider.tag != "King")
        		{
        		if (mouse.collider.tag != "Attacker")
         		{
         		if (mouse.collider.tag != "Defender")
        		{
        		// Attackers and Defenders may never stop on objects tagged A1, A11, K1, K11 or F6;
        		// the King branch below can.
        		if (mouse.collider.tag != "A1" && mouse.collider.tag != "A11" && mouse.collider.tag != "K1" && mouse.collider.tag != "K11" && mouse.collider.tag != "F6")
        		{
        		if (Input.GetMouseButtonDown(0))
					{
						if (selected.transform.position.x == mouse.collider.gameObject.transform.position.x || selected.transform.position.y == mouse.collider.gameObject.transform.position.y)
						{
							selected.transform.position = target;
							selected.renderer.material.color = Color.white;
							selected = null;
						// Three toggles make a net single switch, for example Attacker to Defender
						// to Attacker to Defender; each call also schedules its own ChangeIt one
						// second later.
						ChangeTurn(); ChangeTurn(); ChangeTurn();
						}
					}
        		}
        		}}}}
        	}
        	
			else if (selected.tag == "King")
        		{
        		// A straight-line King move onto A1, A11, K1 or K11 wins for the Defenders; the
        		// four blocks differ only in the tag.
        		if (mouse.collider.tag == "A1")
         		{
        		if (Input.GetMouseButtonDown(0))
        		{
        		if (selected.transform.position.x == mouse.collider.gameObject.transform.position.x || selected.transform.position.y == mouse.collider.gameObject.transform.position.y)
						{
				if (Won != true)
				{
        			selected.transform.position = target;
        			// The banner is shown by moving it to the origin at z = -3, in front of the
        			// pieces at -2; ResetBoard hides it again at y = -10.
        			GameObject.FindGameObjectWithTag("DefVictory").transform.position = new Vector3(0, 0, -3);
        			Debug.Log("Defenders won!");
        			selected.renderer.material.color = Color.white;
        			// With selected cleared, the general King move below is skipped, so a winning
        			// move does not also change the turn.
        			selected = null;
        			Won = true;
				}}}}
        		
        		if (mouse.collider.tag == "A11")
         		{
        		if (Input.GetMouseButtonDown(0))
        		{
        		if (selected.transform.position.x == mouse.collider.gameObject.transform.position.x || selected.transform.position.y == mouse.collider.gameObject.transform.position.y)
						{
				if (Won != true)
				{
        			selected.transform.position = target;
        			GameObject.FindGameObjectWithTag("DefVictory").transform.position = new Vector3(0, 0, -3);
        			Debug.Log("Defenders won!");
        			selected.renderer.material.color = Color.white;
        			selected = null;
        			Won = true;
				}}}}
        		
        		if (mouse.collider.tag == "K1")
         		{
        		if (Input.GetMouseButtonDown(0))
        		{
        		if (selected.transform.position.x == mouse.collider.gameObject.transform.position.x || selected.transform.position.y == mouse.collider.gameObject.transform.position.y)
						{
				if (Won != true)
				{
        			selected.transform.position = target;
        			GameObject.FindGameObjectWithTag("DefVictory").transform.position = new Vector3(0, 0, -3);
        			Debug.Log("Defenders won!");
        			selected.renderer.material.color = Color.white;
        			selected = null;
        			Won = true;
				}}}}
        		
        		if (mouse.collider.tag == "K11")
         		{
        		if (Input.GetMouseButtonDown(0))
        		{
        		if (selected.transform.position.x == mouse.collider.gameObject.transform.position.x || selected.transform.position.y == mouse.collider.gameObject.transform.position.y)
						{
				if (Won != true)
				{
        			selected.transform.position = target;
        			GameObject.FindGameObjectWithTag("DefVictory").transform.position = new Vector3(0, 0, -3);
        			Debug.Log("Defenders won!");
        			selected.renderer.material.color = Color.white;
        			selected = null;
        			Won = true;
				}}}}
			
			// An ordinary King move; unlike the Attacker and Defender branch, it does not exclude
			// F6.
			if (selected != null && mouse.collider.name != "Base")
        		{
        		if (mouse.collider.tag != "King")
        		{
        		if (mouse.collider.tag != "Attacker")
         		{
         		if (mouse.collider.tag != "Defender")
        		{
				if (Input.GetMouseButtonDown(0))
				{
					if (selected.transform.position.x == mouse.collider.gameObject.transform.position.x || selected.transform.position.y == mouse.collider.gameObject.transform.position.y)
						{
						selected.transform.position = target;
						selected.renderer.material.color = Color.white;
						selected = null;
						ChangeTurn(); ChangeTurn(); ChangeTurn();
						}
				}}}}}
		}
		}
		}
		}
	}
	
	/// <summary>
	/// Destroys every object tagged Attacker, Defender or King, respawns the layout from Start,
	/// hides both banners and clears Won. Unity's Destroy takes effect at the end of the frame, so
	/// old and new pieces briefly exist together.
	/// </summary>
	void ResetBoard()
	{
	attackers = GameObject.FindGameObjectsWithTag("Attacker");
	defenders = GameObject.FindGameObjectsWithTag("Defender");
	
	for (int i = 0; i < attackers.Length; i++)
		{
		Destroy(attackers[i]);
		}
	for (int i = 0; i < defenders.Length; i++)
		{
		Destroy(defenders[i]);
		}
		
	Destroy(GameObject.FindGameObjectWithTag("King"));

		nappulat[0] = Instantiate(King, new Vector3(0, 0, -2), Quaternion.identity) as Piece;
		nappulat[1] = Instantiate(Defender, new Vector3(0, 2.2f, -2), Quaternion.identity) as Piece;
		nappulat[2] = Instantiate(Defender, new Vector3(-1.1f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[3] = Instantiate(Defender, new Vector3(0, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[4] = Instantiate(Defender, new Vector3(1.1f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[5] = Instantiate(Defender, new Vector3(-2.2f, 0, -2), Quaternion.identity) as Piece;
		nappulat[6] = Instantiate(Defender, new Vector3(-1.1f, 0, -2), Quaternion.identity) as Piece;
		nappulat[7] = Instantiate(Defender, new Vector3(1.1f, 0, -2), Quaternion.identity) as Piece;
		nappulat[8] = Instantiate(Defender, new Vector3(2.2f, 0, -2), Quaternion.identity) as Piece;
		nappulat[9] = Instantiate(Defender, new Vector3(-1.1f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[10] = Instantiate(Defender, new Vector3(0, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[11] = Instantiate(Defender, new Vector3(1.1f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[12] = Instantiate(Defender, new Vector3(0, -2.2f, -2), Quaternion.identity) as Piece;
		nappulat[13] = Instantiate(Attacker, new Vector3(-2.2f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[14] = Instantiate(Attacker, new Vector3(-1.1f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[15] = Instantiate(Attacker, new Vector3(0, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[16] = Instantiate(Attacker, new Vector3(1.1f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[17] = Instantiate(Attacker, new Vector3(2.2f, 5.5f, -2), Quaternion.identity) as Piece;
		nappulat[18] = Instantiate(Attacker, new Vector3(0, 4.4f, -2), Quaternion.identity) as Piece;
		nappulat[19] = Instantiate(Attacker, new Vector3(-5.5f, 2.2f, -2), Quaternion.identity) as Piece;
		nappulat[20] = Instantiate(Attacker, new Vector3(-5.5f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[21] = Instantiate(Attacker, new Vector3(-5.5f, 0, -2), Quaternion.identity) as Piece;
		nappulat[22] = Instantiate(Attacker, new Vector3(-5.5f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[23] = Instantiate(Attacker, new Vector3(-5.5f, -2.2f, -2), Quaternion.identity) as Piece;
		nappulat[24] = Instantiate(Attacker, new Vector3(-4.4f, 0, -2), Quaternion.identity) as Piece;
		nappulat[25] = Instantiate(Attacker, new Vector3(5.5f, 2.2f, -2), Quaternion.identity) as Piece;
		nappulat[26] = Instantiate(Attacker, new Vector3(5.5f, 1.1f, -2), Quaternion.identity) as Piece;
		nappulat[27] = Instantiate(Attacker, new Vector3(5.5f, 0, -2), Quaternion.identity) as Piece;
		nappulat[28] = Instantiate(Attacker, new Vector3(5.5f, -1.1f, -2), Quaternion.identity) as Piece;
		nappulat[29] = Instantiate(Attacker, new Vector3(5.5f, -2.2f, -2), Quaternion.identity) as Piece;
		nappulat[30] = Instantiate(Attacker, new Vector3(4.4f, 0, -2), Quaternion.identity) as Piece;
		nappulat[31] = Instantiate(Attacker, new Vector3(-2.2f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[32] = Instantiate(Attacker, new Vector3(-1.1f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[33] = Instantiate(Attacker, new Vector3(0, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[34] = Instantiate(Attacker, new Vector3(1.1f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[35] = Instantiate(Attacker, new Vector3(2.2f, -5.5f, -2), Quaternion.identity) as Piece;
		nappulat[36] = Instantiate(Attacker, new Vector3(0, -4.4f, -2), Quaternion.identity) as Piece;
		
		Debug.Log("Initialized");
		
		GameObject.FindGameObjectWithTag("DefVictory").transform.position = new Vector3(0, -10, -3);
		
		GameObject.FindGameObjectWithTag("AtVictory").transform.position = new Vector3(0, -10, -3);
		
		// Returns the turn to Attacker through ChangeTurn so the indicators are repainted: three
		// toggles from Defender end on Attacker, and two from Attacker come back to it.
		if (turn == "Defender")
		{
		ChangeTurn(); ChangeTurn(); ChangeTurn();

		}
		else
		{
		ChangeTurn(); ChangeTurn();
		
		}
		Won = false;
	}
	
	/// <summary>
	/// Unity calls this when the cursor enters this object's collider. It tints the last raycast
	/// hit, not this object, to 0.8 grey, and only while no piece is selected.
	/// </summary>
	void OnMouseEnter()
	{
		if (mouse.collider != null && (mouse.collider.tag == "King" || mouse.collider.tag == "Attacker" || mouse.collider.tag == "Defender")) 
		{
			if (selected == null)
			{
			mouse.collider.gameObject.renderer.material.color = new Color(0.8f, 0.8f, 0.8f, 1f);
			}
		}
	}
	/// <summary>
	/// No tag can equal King, Attacker and Defender at once, so the condition always holds and the
	/// last raycast hit is reset to white on every call.
	/// </summary>
	void OnMouseExit()
	{
		if (selected == null || selected.tag != "King" || selected.tag != "Attacker" || selected.tag != "Defender") 
		{
		mouse.collider.gameObject.renderer.material.color = Color.white;
		}
	}
	
	/// <summary>
	/// Finds the King by the name Unity gives an instance of an object named KingPrefab; when none
	/// is found, it shows the Attacker banner and returns true.
	/// </summary>
	public bool CheckKing()
	{
		GameObject KingP = GameObject.Find("KingPrefab(Clone)");
		
		if (KingP == null)
		{
			Debug.Log("Attackers won!");
			GameObject.FindGameObjectWithTag("AtVictory").transform.position = new Vector3(0, 0, -3);
			return true;
		}
		
		else
		{
			return false;
		}
		
	}
	
	/// <summary>
	/// Flips turn between the two sides and repaints AtTurn and DefTurn, white for the side to move
	/// and grey for the other; any other turn value is left unchanged.
	/// </summary>
	public void ChangeTurn()
	{
		if (turn == "Attacker")
		{
			turn = "Defender";
			GameObject.FindGameObjectWithTag("AtTurn").renderer.material.color = Color.gray;
			GameObject.FindGameObjectWithTag("DefTurn").renderer.material.color = Color.white;
		}
		else if (turn == "Defender")
		{
			turn = "Attacker";
			GameObject.FindGameObjectWithTag("AtTurn").renderer.material.color = Color.white;
			GameObject.FindGameObjectWithTag("DefTurn").renderer.material.color = Color.gray;
		}

		Debug.Log(turn + "'s turn");
		// Each call sets TestThingy white and schedules ChangeIt to turn it black one second
		// later, which opens the Escape window checked in Update.
		GameObject.FindGameObjectWithTag("TestThingy").renderer.material.color = Color.white;
		Invoke("ChangeIt", 1);
	}
	
	/// <summary>
	/// Always ends black: a white marker turns black in the second test, and a black one turns
	/// white in the first test and back to black in the second.
	/// </summary>
	public void ChangeIt()
	{
		if (GameObject.FindGameObjectWithTag("TestThingy").renderer.material.color == Color.black)
		{
		GameObject.FindGameObjectWithTag("TestThingy").renderer.material.color = Color.white;
		}
		if (GameObject.FindGameObjectWithTag("TestThingy").renderer.material.color == Color.white)
		{
		GameObject.FindGameObjectWithTag("TestThingy").renderer.material.color = Color.black;
		}
	}
}
