/*
 * Advances research once per second while the researcher is researching, spending 25 crystal per
 * step, and shows the percentage in researchText. At 100 or more, it loads scene 7 in the tutorial
 * and scene 3 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResearchManager : MonoBehaviour {

	public bool isTutorial;
	private float researchProgress;
	public int researchPorgression;
	public GameObject researcher;
	public GameObject resources;
	public Text researchText;

	/// <summary>
	/// The first step waits until five seconds in; after that, steps come every second.
	/// </summary>
	private int nextUpdate=5;

	void Start () {
		researchProgress = 0;
	}

	void Update () {

		if (Time.time >= nextUpdate) {
			nextUpdate = Mathf.FloorToInt(Time.time) + 1;

		if (researcher.GetComponent <MagusClass>().isResearching) {
			// Needs more than 25, so exactly 25 crystal does not pay for a step.
			if (resources.GetComponent <ResourceManager>().crystal > 25) {
				resources.GetComponent <ResourceManager>().crystal = resources.GetComponent <ResourceManager>().crystal - 25;

				float researchMultiplier = (researcher.GetComponent <Stats>().magerySkill)/10f;
				// The step is 0.5 × magerySkill/10 × researchPorgression: skill 10 and progression
				// 2 give 1 percent per second.
				researchProgress = researchProgress + (50/100f)*researchMultiplier*researchPorgression;
			}
		}

	}//Time.time if statement
		researchText.text = "Research: " + researchProgress.ToString () + "%";

		if (researchProgress >= 100) {
			EndGame ();
		}
	}
	
	void EndGame () {
		if (isTutorial == true) {
			Application.LoadLevel (7);
		}
		else if (isTutorial == false) {
			Application.LoadLevel (3);
		}
	}
}
