using UnityEngine;

/// <summary>
/// Takes damage and deals damage through its own fields, separate from the Stats component.
/// </summary>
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
		if (health <= 0) {
			Die ();
		}
	}

	public void TakeDamage(int dmgInput) {
		// The division is integer division, so any defenseSkill from 10 to 19 cancels all damage:
		// 10 in gives 10 - 10*1 = 0.
		int newDmg = dmgInput - (dmgInput * (defenseSkill / 10));
		health -= newDmg;
	}

	void Die() {
		// Removes only this component, not the GameObject.
		Destroy (this);
	}

	public int DealDamage() {
		// Integer division: attackSkill 10 gives 10 + 10*1 = 20; 9 gives 9 + 0 = 9.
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
