using UnityEngine;

/// <summary>
/// Sensor below the piece: Dtesti marks an adjacent attacker, Atesti a defender or king.
/// </summary>
public class PieceDown : MonoBehaviour {
	
	public bool AtestiDown, DtestiDown;
	
	public void OnTriggerStay(Collider col) {	
		if (col.tag == "Attacker" ) {
			DtestiDown = true;
		} 
		if ((col.tag == "Defender" || col.tag == "King")) {
			AtestiDown = true;
		}
	}
	/// <summary>
	/// Flags are cleared at each physics step, before the triggers report, so they stay true only
	/// while a trigger keeps reporting.
	/// </summary>
	public void FixedUpdate() {
		DtestiDown = false;
		AtestiDown = false;
	}
}
