/*
 * Runs the fight at one spawn point once per second and mirrors its state on the UI. Each frame
 * Update rebuilds the defended flag from the four slot flags. On each one-second tick, an
 * attacking enemy either fights the assigned defender, who retaliates if it survives, or hits this
 * object's own Stats health directly. Combat rolls Attack and Defense, both driven by Randomizer,
 * and Hit applies the damage and shows it in DynamicTextManager's texts. The defender, the enemy
 * and the flags are set from outside by the unit and enemy scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CombatManager : MonoBehaviour {
	
	/// <summary>
	/// Next whole second at which the combat tick fires; starting at 1 makes the first tick come
	/// after one second of play.
	/// </summary>
	private int nextUpdate = 1;
	public bool spawn1IsDefended, isDefended1, isDefended2, isDefended3, isDefended4, isLed;
	public bool spawn1IsAttacked;

	public GameObject defender, enemy, king;

	float attackModifier, defenseModifier;

	public Text isDefended, isAttacked, healthDisplay;

	GameObject positionHolder;

	string damageString;

	public GameObject AudioManager;




	// Use this for initialization
	void Start () {
		spawn1IsAttacked = false;
		spawn1IsDefended = false;
		isLed = false;

		isDefended1 = false;
		isDefended2 = false;
		isDefended3 = false;
		isDefended4 = false;

		// Clears the damage numbers and hides both health bars through CanvasGroup alpha until
		// Update shows them.
		GetComponent<DynamicTextManager> ().dynamicTextEnemy.text = string.Empty;
		GetComponent<DynamicTextManager> ().dynamicTextDefender.text = string.Empty;

		GetComponent<DynamicTextManager> ().EnemySlider.GetComponent<CanvasGroup>().alpha = 0;
		GetComponent<DynamicTextManager> ().DefenderSlider.GetComponent<CanvasGroup>().alpha = 0;

	}

	void Update() {
		

		spawn1IsDefended = isDefended1 || isDefended2 || isDefended3 || isDefended4;

		// A destroyed defender still has its slot flag set, so it is dropped here, before the tick.
		if (defender == null) {
			spawn1IsDefended = false;
		}

		if (Time.time >= nextUpdate) {
			// Rounds down, then adds one: a frame at 3.4 s sets the next tick to 4, so ticks stay
			// on whole seconds even when frames arrive late.
			nextUpdate = Mathf.FloorToInt (Time.time) + 1;

			// Damage numbers are cleared at every tick, so a number written by Hit stays on screen
			// for about one second.
			GetComponent<DynamicTextManager> ().dynamicTextEnemy.text = string.Empty;
			GetComponent<DynamicTextManager> ().dynamicTextDefender.text = string.Empty;
		
			if (spawn1IsAttacked) {
				if (spawn1IsDefended) {
					Combat (enemy, defender);
					AudioManager.GetComponent<SFXManager>().PlayBattle();

					//defender rettaliation
					if (defender.GetComponent<Stats> ().health > 0) {
						Combat (defender, enemy);
						AudioManager.GetComponent<SFXManager>().PlayBattle();
					}
				} else {
					// With no defender, the enemy skips the dice and deals its weapon value
					// straight to this object's health.
					GetComponent<Stats> ().health -= enemy.GetComponent<Stats> ().weapon;
					enemy.GetComponent<Particles> ().ParticleInstantiator (enemy);
					AudioManager.GetComponent<SFXManager>().PlayRiftAttacked();
				}
			}
		}

		// This check comes after the combat tick, so a destroyed enemy is dropped only from the
		// next frame on.
		if (enemy == null) {
			spawn1IsAttacked = false;
		}

		isDefended.text = "Defended: " + spawn1IsDefended.ToString();
		isAttacked.text = "Attacked: " + spawn1IsAttacked.ToString();


		
		healthDisplay.text = "HP: " + GetComponent<Stats> ().health.ToString ();

		//health bars

		if(enemy != null){
			GetComponent<DynamicTextManager> ().EnemySlider.GetComponent<CanvasGroup>().alpha = 1;
			// The bars take raw health as their value.
			GetComponent<DynamicTextManager> ().EnemySlider.value = enemy.GetComponent<Stats> ().health;
		} else {
			GetComponent<DynamicTextManager> ().EnemySlider.GetComponent<CanvasGroup>().alpha = 0;
		}

		if(defender != null){
			GetComponent<DynamicTextManager> ().DefenderSlider.GetComponent<CanvasGroup>().alpha = 1;
			GetComponent<DynamicTextManager> ().DefenderSlider.value = defender.GetComponent<Stats> ().health;
		} else {
			GetComponent<DynamicTextManager> ().DefenderSlider.GetComponent<CanvasGroup>().alpha = 0;
		}



	}


	/// <summary>
	/// Rules in order: a critical attack roll (-1) always hits, whatever the defense; otherwise a
	/// critical defense roll (-1) blocks; otherwise damage lands only if attack is strictly higher,
	/// so ties and a zero attack miss.
	/// </summary>
	void Combat(GameObject whoAttacks, GameObject whoDefends) {
		float attackResult = Attack (whoAttacks.GetComponent<Stats> ().attackSkill);
		float defenseResult = Defense (whoDefends.GetComponent<Stats> ().defenseSkill);
		bool isCritical = false;

		//critical hit
		if (attackResult < 0) {
			isCritical = true;
			Hit (whoAttacks, whoDefends, isCritical);
			if (whoDefends.GetComponent<Stats>().health <= 0) {
				whoDefends.GetComponent<Stats> ().Die ();

			}
		}

		//critical defense
		else if (defenseResult < 0) {
			return;
		}

		//normal result
		else if (attackResult > defenseResult) {
			Hit (whoAttacks, whoDefends, isCritical);
			if (whoDefends.GetComponent<Stats>().health <= 0) {
				whoDefends.GetComponent<Stats> ().Die ();

			}
		}
		else {
			return;
		}


	}

	/// <summary>
	/// Sums three dice of 1 to 6, giving 3 to 18. Sums up to 5 give 0, sums of 16 and up give 2,
	/// and anything between gives sum/10; for example 12 gives 1.2, so the middle range spans 0.6
	/// to 1.5.
	/// </summary>
	float Randomizer() {
		int r1 = Random.Range (1, 7);
		int r2 = Random.Range (1,7);
		int r3 = Random.Range (1, 7);
		int sum = r1 + r2 + r3;

		if (sum <= 5) {
			return 0f;
		}
		else if (sum > 5 && sum <= 15) {
			float newSum = (float)sum / 10;
			return newSum;
		}
		else {
			return 2f;
		}

	}

	void Hit (GameObject whoAttacks, GameObject whoDefends, bool isCritical) {
		int weapon = whoAttacks.GetComponent<Stats> ().weapon;
		float attackskill = whoAttacks.GetComponent<Stats> ().attackSkill;

		int criticalHit;
		if (isCritical) {
			weapon *= 2;
		
			// Damage is weapon times attack skill, and a critical first doubles the weapon: an
			// enemy with weapon 1 and skill 7 deals 7, or 14 on a critical.
			criticalHit = weapon * ((int)attackskill);
			whoDefends.GetComponent<Stats> ().health -= criticalHit;

			// The number goes to the enemy's text if the enemy was hit, otherwise to the
			// defender's text.
			if (whoDefends == enemy) {
				
				GetComponent<DynamicTextManager> ().dynamicTextEnemy.text = criticalHit.ToString ();
			} else
				GetComponent<DynamicTextManager> ().dynamicTextDefender.text = criticalHit.ToString ();
		} else {
			
			criticalHit = weapon * ((int)attackskill);
			whoDefends.GetComponent<Stats> ().health -= criticalHit;

			if (whoDefends == enemy) {
				
				GetComponent<DynamicTextManager> ().dynamicTextEnemy.text = criticalHit.ToString ();
			} else
				GetComponent<DynamicTextManager> ().dynamicTextDefender.text = criticalHit.ToString ();
		}
	}

	float Attack(int attackerSkill) {
		attackModifier = Randomizer ();
		// The exact comparisons work because Randomizer returns the literals 0 and 2 at its
		// extremes. 0 becomes a failed roll and 2 becomes -1, the critical marker Combat checks;
		// otherwise, for example, 1.2 with skill 20 gives 24.
		if (attackModifier == 0) {
			return 0;
		}
		else if (attackModifier == 2) {
			return -1;
		} 
		else {
			float attackResult = attackModifier * attackerSkill;
			return attackResult;
		}
	}

	float Defense(int defenseSkill) {
		defenseModifier = Randomizer ();

		// Same mapping as Attack: 0 fails, -1 marks a critical defense, and anything else is
		// modifier times skill.
		if (defenseModifier == 0) {
			return 0;
		}
		else if (defenseModifier == 2) {
			return -1;
		}
		else {
			float defenseResult = defenseModifier * defenseSkill;
			return defenseResult;
		}
	}
}
