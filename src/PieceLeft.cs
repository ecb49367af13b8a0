using UnityEngine;

/// <summary>
/// Sensor left of the piece: Dtesti marks an adjacent attacker, Atesti a defender or king.
/// </summary>
public class PieceLeft : MonoBehaviour {

	public bool AtestiLeft, DtestiLeft;
	
	public void OnTriggerStay(Collider col) {	
		if (col.tag == "Attacker" ) {
			DtestiLeft = true;
		} 
		if ((col.tag == "Defender" || col.tag == "King")) {
			AtestiLeft = true;
		}
	}
	/// <summary>
	/// Flags are cleared at each physics step, before the triggers report, so they stay true only
	/// while a trigger keeps reporting.
	/// </summary>
	public void FixedUpdate() {
		DtestiLeft = false;
		AtestiLeft = false;
	}
}
