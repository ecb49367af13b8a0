/*
 * Tracks one game piece's board label and removes the piece when opposing pieces flank it. Start
 * sets the side from the tag and turns the world position into a column letter and row number.
 * Each frame Update may call CheckDeath, then copies the flags of the child PieceUp, PieceDown,
 * PieceLeft and PieceRight triggers into the danger fields. Because the copy runs after the check,
 * CheckDeath sees the flags read in the previous frame.
 */
using UnityEngine;

public class Piece : MonoBehaviour {

	public string posX, posY;
	/// <summary>
	/// ADanger* is true when that side's trigger touches an Attacker-tagged collider; DDanger* is
	/// true when it touches a Defender or King.
	/// </summary>
	private bool ADangerUp, ADangerDown, ADangerLeft, ADangerRight, DDangerUp, DDangerDown, DDangerLeft, DDangerRight;
	/// <summary>
	/// Holds "Attacker" or "Defender"; a King counts as Defender.
	/// </summary>
	private string side;
	private bool TimeToCheck, TimeToSkip;
	private bool OwnTurn, EnemyTurn;

	// Use this for initialization
	void Start () {

		DetermineRole ();
		// Labels are matched by exact float equality, so a piece off the 1.1 grid keeps whatever
		// posX and posY it already had.
		DeterminePosition (transform.position.x, transform.position.y);
		Debug.Log (side + " " + posX + "" + posY);
	}
	
	// Update is called once per frame
	void Update () {

		// A white TestThingy clears the flag each frame, so only the turn markers can start a
		// check.
		if (GameObject.FindGameObjectWithTag("TestThingy").renderer.material.color == Color.white) {
			TimeToCheck = false;
		}

		// Without the turn markers, TimeToCheck alternates: in frame 1 it is false and is set
		// true, and in frame 2 CheckDeath runs and the flag is cleared again.
		if ((TimeToCheck || GameObject.FindGameObjectWithTag("AtTurn").renderer.material.color == Color.white && side == "Attacker" || GameObject.FindGameObjectWithTag("DefTurn").renderer.material.color == Color.white && side == "Defender")) {
			CheckDeath();
			TimeToCheck = false;
		} else {
			TimeToCheck = true;
		}

		// GetComponentInChildren returns the first matching component, so each piece needs one
		// child of each direction type.
		DDangerUp = GetComponentInChildren<PieceUp>().AtestiUp;
		DDangerDown = GetComponentInChildren<PieceDown>().AtestiDown;
		ADangerUp = GetComponentInChildren<PieceUp>().DtestiUp;
		ADangerDown = GetComponentInChildren<PieceDown>().DtestiDown;
		ADangerRight = GetComponentInChildren<PieceRight>().DtestiRight;
		ADangerLeft = GetComponentInChildren<PieceLeft>().DtestiLeft;
		DDangerLeft = GetComponentInChildren<PieceLeft>().AtestiLeft;
		DDangerRight = GetComponentInChildren<PieceRight>().AtestiRight;



	}

	public void Aktivoi(){
		Debug.Log("Onnistui: " + posX + " " + posY);
	}

	/// <summary>
	/// Any tag other than Attacker or King is treated as Defender.
	/// </summary>
	void DetermineRole () {
		if (tag == "Attacker") {
			side = "Attacker";
		} else if (tag == "King") {
			side = "Defender";
		} else {
			side = "Defender";
		}
	}

	public string GetSide(){
		return side;
	}
	public string GetX(){
		return posX;
	}
	public string GetY(){
		return posY;
	}

	public void CheckDeath(){
		if (ADangerUp == true && ADangerDown == true && side == "Defender" && gameObject.tag != "King") {
			Destroy(gameObject);
		}
		if (ADangerLeft == true && ADangerRight == true && side == "Defender" && gameObject.tag != "King") {
			Destroy(gameObject);
		}
		
		if (DDangerUp == true && DDangerDown == true && side == "Attacker") {
			Destroy(gameObject);
		}
		if (DDangerLeft == true && DDangerRight == true && side == "Attacker") {
			Destroy(gameObject);
		}
		
		// On the centre square (0,0) or one of its four orthogonal neighbours, a King is removed
		// only when attackers surround all four sides.
		if (ADangerUp && ADangerDown && ADangerLeft && ADangerRight && gameObject.tag == "King") {
			if (gameObject.transform.position.x == 0 && gameObject.transform.position.y == 0) {
				Destroy (gameObject);
			} else if (gameObject.transform.position.x == 1.1f & gameObject.transform.position.y == 0) {
				Destroy (gameObject);
			} else if (gameObject.transform.position.x == -1.1f & gameObject.transform.position.y == 0) {
				Destroy (gameObject);
			} else if (gameObject.transform.position.x == 0 & gameObject.transform.position.y == 1.1f) {
				Destroy (gameObject);
			} else if (gameObject.transform.position.x == 0 & gameObject.transform.position.y == -1.1f) {
				Destroy (gameObject);
			}
		}
		
		// The empty branches exempt those five squares, so elsewhere a King falls to one opposite
		// pair of attackers, like a Defender.
		if (ADangerUp && ADangerDown || ADangerLeft && ADangerRight) {
			if (gameObject.tag == "King") {
				if (gameObject.transform.position.x == 0 && gameObject.transform.position.y == 0) {
				} else if (gameObject.transform.position.x == 1.1f & gameObject.transform.position.y == 0) {
				} else if (gameObject.transform.position.x == -1.1f & gameObject.transform.position.y == 0) {
				} else if (gameObject.transform.position.x == 0 & gameObject.transform.position.y == 1.1f) {
				} else if (gameObject.transform.position.x == 0 & gameObject.transform.position.y == -1.1f) {
				} else {
					Destroy(gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Columns and rows are 1.1 units apart from -5.5 to 5.5. For example, x = -2.2 gives "D" and y
	/// = 1.1 gives "7".
	/// </summary>
	public void DeterminePosition (float x,float y){

		if (x == -5.5f) {
			posX = "A";
		} else if (x == -4.4f) {
			posX = "B";
		} else if (x == -3.3f) {
			posX = "C";
		} else if (x == -2.2f) {
			posX = "D";
		} else if (x == -1.1f) {
			posX = "E";
		} else if (x == 0f) {
			posX = "F";
		} else if (x == 1.1f) {
			posX = "G";
		} else if (x == 2.2f) {
			posX = "H";
		} else if (x == 3.3f) {
			posX = "I";
		} else if (x == 4.4f) {
			posX = "J";
		} else if (x == 5.5f) {
			posX = "K";
		}

		if (y == -5.5f) {
			posY = "1";
		} else if (y == -4.4f) {
			posY = "2";
		} else if (y == -3.3f) {
			posY = "3";
		} else if (y == -2.2f) {
			posY = "4";
		} else if (y == -1.1f) {
			posY = "5";
		} else if (y == 0f) {
			posY = "6";
		} else if (y == 1.1f) {
			posY = "7";
		} else if (y == 2.2f) {
			posY = "8";
		} else if (y == 3.3f) {
			posY = "9";
		} else if (y == 4.4f) {
			posY = "10";
		} else if (y == 5.5f) {
			posY = "11";
		}
	}
}
