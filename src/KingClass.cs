/*
 * Sets the king's stats and keeps its three lead roles exclusive. Each SetLead method records its
 * flag and clears the other two on true. SetLeadMining and SetLeadBuilding also move the king to
 * the matching board spot. Every call, true or false, ends by dropping the selection through
 * PositionManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class KingClass : MonoBehaviour {
	
	public int health;
	public int attackSkill;
	public int defenseSkill;
	public bool isDefending;
	public int miningSkill;
	public bool isMiningStone;
	public bool isMiningCrystal;
	public int leadership;
	public bool isLeadingMining, isLeadingBuilding, isLeadingDefending;

	public Toggle isDefending1Toggle, isDefending2Toggle, isDefending3Toggle, 
		isRepairing1Toggle, isRepairing2Toggle, isRepairing3Toggle, 
		isMining1Toggle, isMining2Toggle, isRestingToggle, 
		isCuringToggle, isResearchingToggle,
		isLeadingMiningToggle, isLeadingBuildingToggle;
	
		
	// Use this for initialization
	void Start () {
		GetComponent<Stats>().health = 300;
		GetComponent<Stats> ().healthMax = 300;
		GetComponent<Stats>().attackSkill = 20;
		GetComponent<Stats>().defenseSkill = 20;
		GetComponent<Stats> ().weapon = 1;
		GetComponent<Stats> ().magerySkill = 0;
		GetComponent<Stats> ().leadership = 30;

		isDefending = false;
		isMiningStone = false;
		isMiningCrystal = false;
		isLeadingMining = false;
		isLeadingDefending = false;
		isLeadingBuilding = false;
	}

	void Update () {
		
	}

	void Die() {
		Destroy (this.gameObject);
	}

	public void SetLeadMining(bool newValue) {
		isLeadingMining = newValue;

		// The nested calls pass false, and a false call calls no other setter, so the recursion
		// stops one level down; each nested call still deselects the unit.
		if (newValue) {
			SetLeadDefending (false);
			SetLeadBuilding (false);
		}

		if (newValue) {
			// Only the building toggle is cleared here; SetLeadBuilding clears the mining toggle
			// itself.
			isLeadingBuildingToggle.isOn = false;
		}

		if(newValue){
			// The king is moved only on true; a false call leaves it where it is.
			this.gameObject.transform.position = GetComponent<PositionManager>().LeadMiningPosition.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetLeadDefending(bool newValue) {
		isLeadingDefending = newValue;

		if (newValue) {
			SetLeadMining (false);
			SetLeadBuilding (false);
		}

		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetLeadBuilding(bool newValue) {
		isLeadingBuilding = newValue;

		if (newValue) {
			SetLeadMining (false);
			SetLeadDefending (false);
		}

		// Runs on both true and false calls, unlike the other toggle clearing in this class.
		isLeadingMiningToggle.isOn = false;

		if(newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().LeadBuildingPosition.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}
		
}
