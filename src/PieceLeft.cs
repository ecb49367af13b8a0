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
	/// Flags are cleared every frame, so they stay true only while a trigger keeps reporting.
	/// </summary>
	public void Update() {
		DtestiLeft = false;
		AtestiLeft = false;
	}
}
