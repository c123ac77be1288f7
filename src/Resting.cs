/*
 * Once per second while any of four resting flags is set, heals restingUnit toward its healthMax.
 * The heal equals the magus's magerySkill while the magus is curing, and 1 otherwise.
 */
using UnityEngine;

public class Resting : MonoBehaviour {

	public GameObject restingUnit;
	public GameObject magus;
	public bool isResting;
	public bool isResting1;
	public bool isResting2;
	public bool isResting3;
	public bool isResting4;

	private int nextUpdate=1;

	void Start () {
		isResting = false;
	}

	void Update () {
		isResting = isResting1 || isResting2 || isResting3 || isResting4;


		if (Time.time >= nextUpdate) {
		nextUpdate = Mathf.FloorToInt(Time.time) + 1;

		if (isResting) {
			Cure (restingUnit);
		}
	}

	}

	void Cure (GameObject resting) {

		if (resting.GetComponent <Stats>().health < resting.GetComponent <Stats>().healthMax) {


			if (magus.GetComponent <MagusClass>().isCuring) {
			resting.GetComponent <Stats>().health = resting.GetComponent <Stats>().health + magus.GetComponent <Stats>().magerySkill;
			}
			else {
			resting.GetComponent <Stats>().health = resting.GetComponent <Stats>().health + 1;

			}
			
			// Overshoot is clipped: health 95 of 100 healed by 10 ends at 100.
			if (resting.GetComponent <Stats>().health > resting.GetComponent <Stats>().healthMax) {
				resting.GetComponent <Stats>().health = resting.GetComponent <Stats>().healthMax;
			}

		}
	}

}
