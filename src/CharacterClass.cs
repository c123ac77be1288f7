/*
 * Holds a unit's combat and mining stats, resets them on start and destroys the object once health
 * reaches zero or below.
 */
using UnityEngine;

public class CharacterClass : MonoBehaviour {

	public int health;
	public int attackSkill;
	public int defenseSkill;
	public bool isDefending;
	public int miningSkill;
	public bool isMiningStone;
	public bool isMiningCrystal;

	void Start () {
		health = 100;
		attackSkill = 10;
		defenseSkill = 10;
		isDefending = false;
		miningSkill = 10;
		isMiningStone = false;
		isMiningCrystal = false;
	}

	void Update () {
		// Checked each frame, so damage that drops health to 0 or less removes the object on the
		// next Update.
		if (health <= 0) {
			Die ();
		}
	}

	public void TakeDamage(int dmgInput) {
		// defenseSkill is the percentage of the damage taken off: 30 in with defense 10 gives 27.
		int newDmg = dmgInput - (dmgInput * defenseSkill / 100);
		health -= newDmg;
	}

	void Die() {
		Destroy (this.gameObject);
	}

	public int DealDamage() {
		// attackSkill/10 is integer division: skill 10 gives 10 + 10*1 = 20, and skill 25 gives 25
		// + 25*2 = 75.
		int dmgOutput = attackSkill + (attackSkill * (attackSkill/10));
		return dmgOutput;
	}

	public void SetMiningStone(bool newValue) {
		isMiningStone = newValue;
	}

	public void SetMiningCrystal(bool newValue) {
		isMiningCrystal = newValue;
	}

	public void SetDefending(bool newValue) {
		isDefending = newValue;
	}
}
