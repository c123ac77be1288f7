using UnityEngine;

public class PersonClass : MonoBehaviour {
		
	public int health;
	public int attackSkill;
	public int defenseSkill;

	void Start () {

		health = 100;
		attackSkill = 10;
		defenseSkill = 10;
	}

	void Update () {
	if (health <= 0) {
			Die ();
		}
	}

	/// <summary>
	/// defenseSkill/10 is integer division. With defense 10 the factor is 1, so the damage taken is
	/// 0. Defense below 10 gives a factor of 0, so the full damage is taken.
	/// </summary>
	public void TakeDamage (int dmgInput) {
		int endingDmg = dmgInput - ((dmgInput)*(defenseSkill/10));
		health = health - endingDmg;
	}

	void Die (){
		Destroy (this);
	}

	public int DealDamage () {

		// Integer division again: attack 10 gives 10 + 10*1 = 20, and attack 9 gives 9 + 0 = 9.
		int dmgReturned = attackSkill + ((attackSkill) * (attackSkill/10));

		return dmgReturned;

	}
}
