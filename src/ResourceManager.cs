/*
 * Holds the stone, crystal and metal counts that other managers add to or spend, redraws their
 * labels every frame, and computes crystal output for mining.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResourceManager : MonoBehaviour {

	public int stone;
	public int crystal;
	public int metal;
	public Text stoneText;
	public Text crystalText;
	public Text metalText;
	public GameObject soldierOne;
	public GameObject king;

	private int nextUpdate=1;

	void Start () {
		stone = 0;
		crystal = 0;
		metal = 0;
		SetResourceText ();
	}
	
	void Update () {
		SetResourceText ();
	}

	void SetResourceText () {
		stoneText.text = "Stone: " + stone.ToString ();
		crystalText.text = "Crystal: " + crystal.ToString ();
		metalText.text = "Metal: " + metal.ToString ();
	}//SetResourceText

	/// <summary>
	/// Adds the leader's skill as a percentage of the soldier's skill, truncated: skill 10 with
	/// leadership 50 gives 10 + 5 = 15, and with leadership 0 it gives 10.
	/// </summary>
	public int SetCrystalOutput (int soldierSkill, int leaderSkill) {

		int endingValue = 0;
		int soldierStat = soldierSkill;
		float leaderPercentualBonus = leaderSkill/100f;

		int totalBonus = (int) (soldierStat*leaderPercentualBonus);

		endingValue = soldierStat + totalBonus;

		return endingValue;
	}
}//end of class
