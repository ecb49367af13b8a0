using UnityEngine;

/// <summary>
/// Sensor above the piece: Dtesti marks an adjacent attacker, Atesti a defender or king.
/// </summary>
public class PieceUp : MonoBehaviour {

	public bool AtestiUp, DtestiUp;
	
	public void OnTriggerStay(Collider col) {
		
		if (col.tag == "Attacker" ) {
			DtestiUp = true;
		} 
		if ((col.tag == "Defender" || col.tag == "King")) {
			AtestiUp = true;
		}
	}
	/// <summary>
	/// Flags are cleared at each physics step, before the triggers report, so they hold only
	/// while a trigger keeps reporting.
	/// </summary>
	public void FixedUpdate() {
		DtestiUp = false;
		AtestiUp = false;
	}
}
