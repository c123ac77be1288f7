/*
 * Shows where the selected unit may be placed by switching sprite markers on the board every
 * frame. Update reads the selected object's PositionManager category: Soldier, King and Mage each
 * enable their own set of markers, and when nothing is selected all thirteen markers are switched
 * off. In the same frame it also advances the tutorial once a Soldier is picked during tutorial
 * step 1. Other scripts set selected and isSelected; this class only reads them.
 */
using UnityEngine;

public class BoardManager : MonoBehaviour {

	/// <summary>
	/// Unit whose moves are shown; it is read only while isSelected is true, so at those times it
	/// must hold an object with a PositionManager.
	/// </summary>
	public GameObject selected;
	public GameObject position;
	public bool isSelected;
	public GameObject Defending1Position;
	public GameObject Defending2Position;
	public GameObject Defending3Position;
	public GameObject Mining1Position;
	public GameObject Mining2Position;
	public GameObject LeadMiningPosition;
	public GameObject LeadBuildingPosition;
	public GameObject RestingPosition;
	public GameObject ResearchingPosition;
	public GameObject HealingPosition;
	public GameObject Building1Position;
	public GameObject Building2Position;
	public GameObject Building3Position;
	public GameObject Tutorial;

	// Use this for initialization
	void Start () {
		// Starts with nothing selected, so the first frame hides every marker.
		isSelected = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs each frame, so markers appear or vanish on the first frame after isSelected
		// changes.
		if (isSelected) {
			HighlightMoves (selected.GetComponent<PositionManager> ().categoryName);
			
		} else if (!isSelected) {
			UnHighlight ();
		}

		// Fires on every frame the condition holds, not once, so MoveToMine is called repeatedly
		// until the tutorial step or the selection changes.
		if(Tutorial.GetComponent<TutorialManager>().tutoStep == 1 && isSelected && selected.GetComponent<PositionManager>().categoryName == "Soldier"){
			Tutorial.GetComponent<TutorialManager> ().MoveToMine ();
		}

		
	}

	void HighlightMoves(string category){
		// This method only enables markers; hiding is left to UnHighlight. A category other than
		// the three names enables nothing.
		if(selected.GetComponent<PositionManager>().categoryName == "Soldier"){
			
			Defending1Position.GetComponent<SpriteRenderer> ().enabled = true;
			Defending2Position.GetComponent<SpriteRenderer> ().enabled = true;
			Defending3Position.GetComponent<SpriteRenderer> ().enabled = true;

			Mining1Position.GetComponent<SpriteRenderer> ().enabled = true;
			Mining2Position.GetComponent<SpriteRenderer> ().enabled = true;

			RestingPosition.GetComponent<SpriteRenderer> ().enabled = true;


		} else if (selected.GetComponent<PositionManager> ().categoryName == "King") {
			
			LeadMiningPosition.GetComponent<SpriteRenderer> ().enabled = true;
			LeadBuildingPosition.GetComponent<SpriteRenderer> ().enabled = true;
			

		} else if (selected.GetComponent<PositionManager>().categoryName == "Mage") {
			
			ResearchingPosition.GetComponent<SpriteRenderer> ().enabled = true;
			HealingPosition.GetComponent<SpriteRenderer> ().enabled = true;

			Building1Position.GetComponent<SpriteRenderer> ().enabled = true;
			Building2Position.GetComponent<SpriteRenderer> ().enabled = true;
			Building3Position.GetComponent<SpriteRenderer> ().enabled = true;

		}
	}

	/// <summary>
	/// Disables all thirteen markers of every category, so it works whatever was selected before.
	/// </summary>
	void UnHighlight(){
		Defending1Position.GetComponent<SpriteRenderer> ().enabled = false;
		Defending2Position.GetComponent<SpriteRenderer> ().enabled = false;
		Defending3Position.GetComponent<SpriteRenderer> ().enabled = false;

		Mining1Position.GetComponent<SpriteRenderer> ().enabled = false;
		Mining2Position.GetComponent<SpriteRenderer> ().enabled = false;

		LeadMiningPosition.GetComponent<SpriteRenderer> ().enabled = false;
		LeadBuildingPosition.GetComponent<SpriteRenderer> ().enabled = false;

		RestingPosition.GetComponent<SpriteRenderer> ().enabled = false;

		ResearchingPosition.GetComponent<SpriteRenderer> ().enabled = false;
		HealingPosition.GetComponent<SpriteRenderer> ().enabled = false;

		Building1Position.GetComponent<SpriteRenderer> ().enabled = false;
		Building2Position.GetComponent<SpriteRenderer> ().enabled = false;
		Building3Position.GetComponent<SpriteRenderer> ().enabled = false;
	}
}
