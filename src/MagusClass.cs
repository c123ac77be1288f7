/*
 * Sets the mage's stats and keeps it in one job at a time: defending or repairing one of three
 * spawners, resting, researching or curing. Each setter stores its flag. On true, it turns every
 * other job off by calling that job's setter with false, clears some UI toggles and moves the mage
 * to the matching board spot from PositionManager. Every call ends by dropping the selection. The
 * defending and repairing setters also write to the matching spawner's CombatManager or
 * RepairManager, and resting registers the mage with the resting place.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagusClass : MonoBehaviour {

	/// <summary>
	/// Job flags; when they are changed only through the setters, at most one of them stays true.
	/// </summary>
	public bool isDefending1, isDefending2, isDefending3, isResting, isResearching, isCuring, isRepairing1, isRepairing2, isRepairing3;
	/// <summary>
	/// spawner1 to spawner3 pair with the Defending1..3 and Building1..3 positions; restingPlace
	/// needs a Resting component.
	/// </summary>
	public GameObject spawner1, spawner2, spawner3, restingPlace;

	public Toggle isDefending1Toggle, isDefending2Toggle, isDefending3Toggle, 
		isRepairing1Toggle, isRepairing2Toggle, isRepairing3Toggle, 
		isMining1Toggle, isMining2Toggle, isRestingToggle, 
		isCuringToggle, isResearchingToggle;

	public Text hpText;

	// Use this for initialization
	void Start () {
		
		GetComponent<Stats>().health = 100;
		GetComponent<Stats> ().healthMax = 100;
		GetComponent<Stats>().attackSkill = 10;
		GetComponent<Stats>().defenseSkill = 10;
		GetComponent<Stats> ().magerySkill = 10;
		isDefending1 = false;
		isDefending2 = false;
		isDefending3 = false;
		isResearching = false;
		isCuring = false;

	}

	// Update is called once per frame
	void Update () {
		// Refreshed every frame; the death check follows, so the object is destroyed on the first
		// frame its health is 0 or below.
		hpText.text = "HP: " + GetComponent<Stats> ().health;
		if (GetComponent<Stats>().health <= 0) {
			Die ();
		}

	}

	void Die() {
		Destroy (this.gameObject);
	}

	public int Build() {
		// Build output is the mage's magerySkill, which is 10 after Start.
		int dmgOutput = GetComponent<Stats>().magerySkill;
		return dmgOutput;
	}

	public void SetDefending1(bool newValue){
		isDefending1 = newValue;

		// Writes this slot's spawner directly, on false as well as true.
		spawner1.GetComponent<CombatManager> ().spawn1IsDefended = newValue;

		if (newValue) {
			// The defender reference is set only on true.
			spawner1.GetComponent<CombatManager> ().defender = this.gameObject;
		}

		// Each nested call receives false, and the false path calls no other setter, so the chain
		// ends one level down; those calls still run their own spawner writes and deselection.
		if (newValue) {
			SetDefending2 (false);
			SetDefending3 (false);
			SetResting (false);
			SetRepairing1 (false);
			SetRepairing2 (false);
			SetRepairing3 (false);
			SetResearching (false);
			SetCuring (false);
		}

		if( newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().Defending1Position.transform.position ;
		}
		// Reached on every call, so one true call deselects nine times in all: once for itself and
		// once per nested false call.
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetDefending2(bool newValue){
		isDefending2 = newValue;

		spawner2.GetComponent<CombatManager> ().spawn1IsDefended = newValue;

		if (newValue) {
			spawner2.GetComponent<CombatManager> ().defender = this.gameObject;
		}

		if (newValue) {
			SetDefending1 (false);
			SetDefending3 (false);
			SetResting (false);
			SetRepairing1 (false);
			SetRepairing2 (false);
			SetRepairing3 (false);
			SetResearching (false);
			SetCuring (false);
		}

		if( newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().Defending2Position.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetDefending3(bool newValue){
		isDefending3 = newValue;

		spawner3.GetComponent<CombatManager> ().spawn1IsDefended = newValue;

		if (newValue) {
			spawner3.GetComponent<CombatManager> ().defender = this.gameObject;
		}

		if (newValue) {
			SetDefending1 (false);
			SetDefending2 (false);
			SetResting (false);
			SetRepairing1 (false);
			SetRepairing2 (false);
			SetRepairing3 (false);
			SetResearching (false);
			SetCuring (false);
		}

		if( newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().Defending3Position.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetResearching(bool newValue){
		isResearching = newValue;

		if (newValue) {
			SetDefending1 (false);
			SetDefending3 (false);
			SetResting (false);
			SetRepairing1 (false);
			SetRepairing2 (false);
			SetRepairing3 (false);
			SetDefending2 (false);
			SetCuring (false);
		}

		// Researching clears the repair and curing toggles but leaves the defending and mining
		// toggles as they are.
		if (newValue) {
			isRepairing1Toggle.isOn = false;
			isRepairing2Toggle.isOn = false;
			isRepairing3Toggle.isOn = false;
			isCuringToggle.isOn = false;
		}
		if(  newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().ResearchingPosition.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetResting(bool newValue){
		isResting = newValue;

		if (newValue) {
			// Registers this mage as the unit on the resting place.
			restingPlace.GetComponent<Resting> ().restingUnit = this.gameObject;
		}

		if (newValue) {
			SetDefending1 (false);
			SetDefending3 (false);
			SetDefending2 (false);
			SetRepairing1 (false);
			SetRepairing2 (false);
			SetRepairing3 (false);
			SetResearching (false);
			SetCuring (false);
		}

		// Resting clears seven toggles and is the only setter here that touches the mining
		// toggles; no setter clears the defending toggles.
		if (newValue) {
			isRepairing1Toggle.isOn = false;
			isRepairing2Toggle.isOn = false;
			isRepairing3Toggle.isOn = false;
			isMining2Toggle.isOn = false;
			isMining1Toggle.isOn = false;
			isCuringToggle.isOn = false;
			isResearchingToggle.isOn = false;
		}
		if( newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().RestingPosition.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetCuring(bool newValue){
		isCuring = newValue;

		if (newValue) {
			SetDefending1 (false);
			SetDefending3 (false);
			SetResting (false);
			SetRepairing1 (false);
			SetRepairing2 (false);
			SetRepairing3 (false);
			SetResearching (false);
			SetDefending2 (false);
		}

		// Curing clears the repair and research toggles but not its own.
		if (newValue) {
			isRepairing1Toggle.isOn = false;
			isRepairing2Toggle.isOn = false;
			isRepairing3Toggle.isOn = false;
			isResearchingToggle.isOn = false;
		}

		if( newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().HealingPosition.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetRepairing1(bool newValue){
		isRepairing1 = newValue;

		// Each spawner's RepairManager gets the field isRepairing1 whichever repair slot this is;
		// SetRepairing2 and SetRepairing3 write that same field on spawner2 and spawner3.
		spawner1.GetComponent<RepairManager> ().isRepairing1 = newValue;

		if (newValue) {
			SetDefending1 (false);
			SetDefending3 (false);
			SetResting (false);
			SetDefending2 (false);
			SetRepairing2 (false);
			SetRepairing3 (false);
			SetResearching (false);
			SetCuring (false);
		}

		// Clears the other two repair toggles plus research and curing; this slot's own toggle is
		// left alone.
		if (newValue) {
			isResearchingToggle.isOn = false;
			isRepairing2Toggle.isOn = false;
			isRepairing3Toggle.isOn = false;
			isCuringToggle.isOn = false;
		}

		if(  newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().Building1Position.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetRepairing2(bool newValue){
		isRepairing2 = newValue;

		// Same field name as slot 1, but on spawner2's RepairManager.
		spawner2.GetComponent<RepairManager> ().isRepairing1 = newValue;

		if (newValue) {
			SetDefending1 (false);
			SetDefending3 (false);
			SetResting (false);
			SetRepairing1 (false);
			SetDefending2 (false);
			SetRepairing3 (false);
			SetResearching (false);
			SetCuring (false);
		}

		if (newValue) {
			isRepairing1Toggle.isOn = false;
			isResearchingToggle.isOn = false;
			isRepairing3Toggle.isOn = false;
			isCuringToggle.isOn = false;
		}

		if(  newValue){
			this.gameObject.transform.position = GetComponent<PositionManager>().Building2Position.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}

	public void SetRepairing3(bool newValue){
		isRepairing3 = newValue;

		// Same field name again, on spawner3's RepairManager.
		spawner3.GetComponent<RepairManager> ().isRepairing1 = newValue;

		if (newValue) {
			SetDefending1 (false);
			SetDefending3 (false);
			SetResting (false);
			SetRepairing1 (false);
			SetRepairing2 (false);
			SetDefending2 (false);
			SetResearching (false);
			SetCuring (false);
		}

		if (newValue) {
			isRepairing1Toggle.isOn = false;
			isRepairing2Toggle.isOn = false;
			isResearchingToggle.isOn = false;
			isCuringToggle.isOn = false;
		}

		if(  newValue){
			// Moves to Building3Position, then deselects like every other setter.
			this.gameObject.transform.position = GetComponent<PositionManager>().Building3Position.transform.position ;
		}
		GetComponent<PositionManager> ().isSelected = false;
		GetComponent<PositionManager> ().Unselect ();
	}
}
