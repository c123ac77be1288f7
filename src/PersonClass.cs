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
	/// defenseSkill is the percentage of the damage taken off: 30 in with defense 10 gives 27.
	/// </summary>
	public void TakeDamage (int dmgInput) {
		int endingDmg = dmgInput - ((dmgInput)*defenseSkill/100);
		health = health - endingDmg;
	}

	void Die (){
		Destroy (this.gameObject);
	}

	public int DealDamage () {

		// Integer division again: attack 10 gives 10 + 10*1 = 20, and attack 9 gives 9 + 0 = 9.
		int dmgReturned = attackSkill + ((attackSkill) * (attackSkill/10));

		return dmgReturned;

	}
}
