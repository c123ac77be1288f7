/*
 * Keeps this object's health, starting at 20 of 20, and heals it once per second while any of four
 * repairing flags is set. The heal is 1, scaled by the king's leadership percentage while the king
 * leads building, and health is capped at healthMax. At zero health or below, the CombatManager's
 * enemy is moved and enlarged and scene 4 loads.
 */
using UnityEngine;

public class RepairManager : MonoBehaviour {

	public bool isRepairing = false;
	public bool isRepairing1 = false;
	public bool isRepairing2 = false;
	public bool isRepairing3 = false;
	public bool isRepairing4 = false;
	public GameObject endPosition;
	public GameObject king;
	private float healRate;

	private int nextUpdate=1;

	void Start () {
		gameObject.GetComponent <Stats>().health = 20;
		gameObject.GetComponent <Stats>().healthMax = 20;

		isRepairing = false;
		isRepairing1 = false;
		isRepairing2 = false;
		isRepairing3 = false;
		isRepairing4 = false;

		healRate = 1f;
	}

	void Update () {

		isRepairing = isRepairing1 || isRepairing2 || isRepairing3 || isRepairing4;

		healRate = 1;

		if (king.GetComponent <KingClass>().isLeadingBuilding) {
			// healRate is truncated to int when applied: leadership 150 gives 1.5 and adds 1,
			// while leadership below 100 gives under 1 and adds 0.
			healRate *= (king.GetComponent <KingClass>().leadership/100f);
		}

		if (Time.time >= nextUpdate) {
			nextUpdate = Mathf.FloorToInt(Time.time) + 1;

		if (isRepairing) {
			if (gameObject.GetComponent <Stats>().health < gameObject.GetComponent <Stats>().healthMax) {
				gameObject.GetComponent <Stats>().health = gameObject.GetComponent <Stats>().health + (int)healRate; 
			}
			else if (gameObject.GetComponent <Stats>().health >= gameObject.GetComponent <Stats>().healthMax) {
				gameObject.GetComponent <Stats>().health = gameObject.GetComponent <Stats>().healthMax;
			}
		}//if someone is repairing

	}//if Time.time
		
		// This check runs every frame, outside the once-per-second block, so damage from elsewhere
		// triggers the loss at once.
		if (gameObject.GetComponent <Stats>().health <= 0) {
			EndGameLose ();
		}

	}//end of update

	void EndGameLose () {
	
		GameObject enemyTemp = gameObject.GetComponent <CombatManager>().enemy;

		enemyTemp.transform.position = endPosition.transform.position;
		enemyTemp.transform.localScale += new Vector3 (1, 1, 0);

		Application.LoadLevel (4);
	}
}//end of class
