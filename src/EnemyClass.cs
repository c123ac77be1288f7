/*
 * Gives a spawned enemy its stats and keeps its spawner's CombatManager marked as attacked for as
 * long as it lives.
 */
using UnityEngine;

public class EnemyClass : MonoBehaviour {

	public GameObject spawner;

	// Use this for initialization
	void Start () {
		
		GetComponent<Stats>().health = 100;
		GetComponent<Stats>().attackSkill = 7;
		GetComponent<Stats>().defenseSkill = 7;
		GetComponent<Stats> ().weapon = 1;
	}
	
	// Update is called once per frame
	void Update () {
		// Set every frame, so the flag comes back even if another script clears it while this
		// enemy exists.
		spawner.GetComponent<CombatManager> ().spawn1IsAttacked = true;
		if (GetComponent<Stats>().health <= 0) {
			Die ();
		}

	}

	public void TakeDamage(int dmgInput) {
		int newDmg = dmgInput - (dmgInput * (GetComponent<Stats>().defenseSkill / 100));
		GetComponent<Stats>().health -= newDmg;
	}

	void Die() {
		// Clears the attacked flag here, since Update stops setting it once the object is
		// destroyed.
		spawner.GetComponent<CombatManager> ().spawn1IsAttacked = false;
		Destroy (this.gameObject);
	}

	public int DealDamage() {
		int dmgOutput = GetComponent<Stats>().attackSkill + (GetComponent<Stats>().attackSkill * (GetComponent<Stats>().attackSkill/100));
		return dmgOutput;
	}
}
