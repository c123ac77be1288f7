/*
 * Spawns one enemy at a time at this object and paces the waves. Update counts whole seconds. When
 * the count reaches nextUpdate, it picks the next delay from the current wave mode, spawns an
 * enemy if none is alive, and then updates the mode from the wave count. The new enemy is
 * registered with the CombatManager on the same object. In tutorial mode none of this starts
 * before tutorial step 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyManager : MonoBehaviour {

	public bool isTutorial;
	public GameObject Tutorial;

	private int nextUpdate = 10;
	private int timeIncrementer = 10;

	public GameObject enemyClass;

	private GameObject enemyInstance;

	public Text waveText;

	private int timeCounter, waveModule, waveCounter;

	// Use this for initialization
	void Start () {
		timeCounter = 1;
		waveModule = 10;
		waveCounter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		//this is the time counter
		if (Time.time >= timeCounter) {
			timeCounter++;
		}
	
		if(!isTutorial){

			if (timeCounter >= nextUpdate) { 
				TimeIncrementer (waveModule);

				// The delay is reset even while an enemy is alive; a new enemy spawns only at a
				// later due time after that one dies.
				if (enemyInstance == null) {
					Spawner ();
					waveCounter++;
					WaveModularizer (waveCounter);
				}

			}

			if (waveModule == 1) {
				waveText.text = "Wave: Furious";
			} else if (waveModule == 2) {
				waveText.text = "Wave: Normal";
			} else if (waveModule == 0) {
				waveText.text = "Wave: Calm";
			}
		}else if(isTutorial && Tutorial.GetComponent<TutorialManager>().tutoStep >= 3){

				if (timeCounter >= nextUpdate) { 
					TimeIncrementer (waveModule);

					if (enemyInstance == null) {
						Spawner ();
						waveCounter++;
						WaveModularizer (waveCounter);
					}

				}

				if (waveModule == 1) {
					waveText.text = "Wave: Furious";
				} else if (waveModule == 2) {
					waveText.text = "Wave: Normal";
				} else if (waveModule == 0) {
					waveText.text = "Wave: Calm";
				}
			}
	}

	void Spawner() {
		enemyInstance = Instantiate (enemyClass);
		enemyInstance.transform.position = this.transform.position;
		GetComponent<CombatManager> ().enemy = enemyInstance;

		enemyInstance.GetComponent<EnemyClass> ().spawner = this.gameObject;
	}

	/// <summary>
	/// Delay by mode: 1 gives 8 to 17 s, 2 gives 20 to 49 s, 0 gives 35 to 74 s, and the starting
	/// value 10 gives a fixed 10 s.
	/// </summary>
	void TimeIncrementer(int wave) {
		int randNum;

		if (wave == 1) {
			randNum = UnityEngine.Random.Range (0, 10);
			nextUpdate = Mathf.FloorToInt (Time.time) + randNum + 8;
		} else if (wave == 2) {
			randNum = UnityEngine.Random.Range (0, 30);
			nextUpdate = Mathf.FloorToInt (Time.time) + randNum + 20;
		} else if (wave == 0) {
			randNum = UnityEngine.Random.Range (0, 40);
			nextUpdate = Mathf.FloorToInt (Time.time) + randNum + 35;
		} else if (wave == 10) {
			nextUpdate = Mathf.FloorToInt (Time.time) + wave;

		}


	}

	/// <summary>
	/// Wave 1 starts in mode 0; after that, every third wave steps the mode through 0, 1, 2 and
	/// wraps, so wave 3 gives 1, wave 6 gives 2 and wave 9 gives 0.
	/// </summary>
	void WaveModularizer(int counter) {
		if (counter == 1) {
			waveModule = 0;
		} else if (counter % 3 == 0) {
			waveModule++;
			waveModule %= 3;
		}
	}
}
