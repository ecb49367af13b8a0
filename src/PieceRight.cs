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
	/// Flags are cleared every frame, so they stay true only while a trigger keeps reporting.
	/// </summary>
	public void Update() {
		DtestiRight = false;
		AtestiRight = false;
	}
}
