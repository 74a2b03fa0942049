/*
 * Holds difficulty values set in the inspector and copies them once, in Start, onto the enemies
 * found by tag in the scene and onto the Oxygen component of "_CharacterCtrl". Values only flow
 * outward at that moment, so editing these fields later, or creating enemies after Start, leaves
 * those objects with whatever values they already had.
 */
using UnityEngine;

public class DificultyScript : MonoBehaviour {

	//Variabile pentru dificultate

	//Angler
	public float anglerAtackTime = 3f;
	public float anglerWaitForNewAtack = 4f;
	public float anglerSpeed = 4f;

	//Shark
	public int sharkMaxAtackNr = 4;
	public float sharkWaitForNewAtack = 4f;
	public float sharkSpeed = 4f;

	//Mine
	public int mineDamage = 10;
	public float mineWaitForNextExp = 4f;

	//ProxMine
	public float proxmineSpeed = 8f;

	//OxygeLost
	public float timeOxygenLost = 0.5f;

	//Nr. de bubble in care sa nu intre
	public int nrOfFish = 5;

	//Setare unghiuri casca Jmmy
	public float sus = -13f;
	public float jos = -70f;

	// Use this for initialization
	void Start () {
		// Each angler tagged anglerSwimL or anglerSwimR gets the same three values on the
		// AnglerController of both its "bot" and "Radius" children. Both children must exist and
		// carry that component; otherwise the lookup yields null, the assignment throws, and Start
		// stops before the later groups are configured.
		foreach(GameObject angSR in GameObject.FindGameObjectsWithTag("anglerSwimL"))
		{
			angSR.transform.FindChild("bot").GetComponent<AnglerController>().atackTime = anglerAtackTime;
			angSR.transform.FindChild("bot").GetComponent<AnglerController>().waitForNewAtack = anglerWaitForNewAtack;
			angSR.transform.FindChild("bot").GetComponent<AnglerController>().speed = anglerSpeed;

			angSR.transform.FindChild("Radius").GetComponent<AnglerController>().atackTime = anglerAtackTime;
			angSR.transform.FindChild("Radius").GetComponent<AnglerController>().waitForNewAtack = anglerWaitForNewAtack;
			angSR.transform.FindChild("Radius").GetComponent<AnglerController>().speed = anglerSpeed;
		}
		foreach(GameObject angS in GameObject.FindGameObjectsWithTag("anglerSwimR"))
		{
			angS.transform.FindChild("bot").GetComponent<AnglerController>().atackTime = anglerAtackTime;
			angS.transform.FindChild("bot").GetComponent<AnglerController>().waitForNewAtack = anglerWaitForNewAtack;
			angS.transform.FindChild("bot").GetComponent<AnglerController>().speed = anglerSpeed;

			angS.transform.FindChild("Radius").GetComponent<AnglerController>().atackTime = anglerAtackTime;
			angS.transform.FindChild("Radius").GetComponent<AnglerController>().waitForNewAtack = anglerWaitForNewAtack;
			angS.transform.FindChild("Radius").GetComponent<AnglerController>().speed = anglerSpeed;
		}
		// Sharks follow the same two-child pattern through SharkController, with an attack count
		// in place of the angler's attack time.
		foreach(GameObject shaSL in GameObject.FindGameObjectsWithTag("sharkSwimL"))
		{
			shaSL.transform.FindChild("bot").GetComponent<SharkController>().maxAtackNr = sharkMaxAtackNr;
			shaSL.transform.FindChild("bot").GetComponent<SharkController>().waitForNewAtack = sharkWaitForNewAtack;
			shaSL.transform.FindChild("bot").GetComponent<SharkController>().speed = sharkSpeed;

			shaSL.transform.FindChild("Radius").GetComponent<SharkController>().maxAtackNr = sharkMaxAtackNr;
			shaSL.transform.FindChild("Radius").GetComponent<SharkController>().waitForNewAtack = sharkWaitForNewAtack;
			shaSL.transform.FindChild("Radius").GetComponent<SharkController>().speed = sharkSpeed;
		}
		foreach(GameObject shaSR in GameObject.FindGameObjectsWithTag("sharkSwimR"))
		{
			shaSR.transform.FindChild("bot").GetComponent<SharkController>().maxAtackNr = sharkMaxAtackNr;
			shaSR.transform.FindChild("bot").GetComponent<SharkController>().waitForNewAtack = sharkWaitForNewAtack;
			shaSR.transform.FindChild("bot").GetComponent<SharkController>().speed = sharkSpeed;
			
			shaSR.transform.FindChild("Radius").GetComponent<SharkController>().maxAtackNr = sharkMaxAtackNr;
			shaSR.transform.FindChild("Radius").GetComponent<SharkController>().waitForNewAtack = sharkWaitForNewAtack;
			shaSR.transform.FindChild("Radius").GetComponent<SharkController>().speed = sharkSpeed;
		}
		// Mines read their settings from a MineController on the tagged object itself, not from a
		// child.
		foreach(GameObject mi in GameObject.FindGameObjectsWithTag("mine"))
		{
			mi.GetComponent<MineController>().damage = mineDamage;
			mi.GetComponent<MineController>().waitForNextExpTime = mineWaitForNextExp;
		}
		// Proximity mines get only a speed, set on their "Radius" child.
		foreach(GameObject pmi in GameObject.FindGameObjectsWithTag("proxmine"))
		{
			pmi.transform.FindChild("Radius").GetComponent<ProxMineController>().speed = proxmineSpeed;
		}
		// Only the Oxygen component on "_CharacterCtrl", found by name, receives the oxygen loss
		// interval.
		GameObject.Find("_CharacterCtrl").GetComponent<Oxygen>().timeOxygenLost = timeOxygenLost;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
