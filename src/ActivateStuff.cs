/*
 * Keeps the Defenderkilling object inactive while a King-tagged collider stays in this trigger,
 * and switches it on once the King leaves.
 */
using UnityEngine;

public class ActivateStuff : MonoBehaviour
{
	public GameObject Defenderkilling;
	
	private bool KingHere = true;
	
	void Start()
	{
	}
	
	void Update()
	{
		if (KingHere == false)
		{
		Defenderkilling.SetActive(true);
		}
		else
		{
		Defenderkilling.SetActive(false);
		}
	}
	
	void OnTriggerStay(Collider col)
	{
		if (col.tag == "King")
		{
		KingHere = true;
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if (col.tag == "King")
		{
		KingHere = false;
		}
	}
}
