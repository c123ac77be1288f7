/*
 * Handles clicks on a selectable unit. Each click toggles its selection, shows its selection box,
 * records it in the BoardManager's single selected slot and plays a select sound. PositionToBoard
 * reads that slot and categoryName to decide where the unit may move.
 */
using UnityEngine;

public class PositionManager : MonoBehaviour {
		
	public GameObject ownSprite;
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
	public GameObject boardManager;
	public bool isSelected;
	public string categoryName;

	public GameObject AudioManager;
	public GameObject selectionBox;

	void Start () {
		isSelected = false;
	}

	void Update () {
		// Box visibility follows isSelected every frame, so when another unit clears this flag,
		// this box hides on its next Update.
		selectionBox.GetComponent<SpriteRenderer>().enabled = isSelected;
	}

	void OnMouseDown() {
		// This is a plain assignment of the negation, so each click flips the flag.
		isSelected =! isSelected;
		boardManager.GetComponent <BoardManager>().isSelected = isSelected;
		AudioManager.GetComponent<SFXManager>().PlaySelect();

		// The board holds a single selected object. Selecting this unit overwrites any earlier
		// one, whose own isSelected flag is cleared.
		if (isSelected) {
			if (boardManager.GetComponent <BoardManager>().selected != null) {
				boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().isSelected = false;
			}
			boardManager.GetComponent <BoardManager>().selected = this.gameObject;
		}
		else if (!isSelected) {
			boardManager.GetComponent <BoardManager>().selected = null;

		}
	}

	/// <summary>
	/// Clears only the board's state; this unit's own isSelected flag and selection box stay as
	/// they were.
	/// </summary>
	public void Unselect() {
		boardManager.GetComponent <BoardManager>().isSelected = false;
		boardManager.GetComponent <BoardManager>().selected = null;
	}
}//public class
