using UnityEngine;

/// <summary>
/// Sensor right of the piece: Dtesti marks an adjacent attacker, Atesti a defender or king.
/// </summary>
public class PieceRight : MonoBehaviour {

	public bool AtestiRight, DtestiRight;
	
	public void OnTriggerStay(Collider col) {	
		if (col.tag == "Attacker" ) {
			DtestiRight = true;
		} 
		if ((col.tag == "Defender" || col.tag == "King")) {
			AtestiRight = true;
		}
	}
	/// <summary>
	/// Flags are cleared at each physics step, before the triggers report, so they stay true only
	/// while a trigger keeps reporting.
	/// </summary>
	public void FixedUpdate() {
		DtestiRight = false;
		AtestiRight = false;
	}
}
