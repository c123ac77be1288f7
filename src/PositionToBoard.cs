/*
 * Moves the board's selected unit onto this target when the target is clicked, if the unit's
 * category matches the target. The target's categoryName picks the branch: Rift1–3, Mine1–2 and
 * Rest accept a Soldier; LeadMine and LeadBuild accept the King; Research, Heal and Build1–3
 * accept a Mage. Each accepted move sets the unit's position to this object's position and calls
 * the matching setter on SoldierClass, KingClass or MagusClass. The move sound plays whenever
 * something is selected, even if no branch accepted the move.
 */
using UnityEngine;

public class PositionToBoard : MonoBehaviour {

	/// <summary>
	/// Shared with PositionManager; its isSelected and selected fields carry the current selection
	/// between the two classes.
	/// </summary>
	public GameObject boardManager;
	public string categoryName;
	public GameObject AudioManager;
	/// <summary>
	/// Must hold a TutorialManager: Rift3, Mine1, Mine2 and Rest read its tutoStep on every
	/// accepted soldier move, even outside the tutorial.
	/// </summary>
	public GameObject Tutorial;
	void Start () {
	
	}

	void Update () {
	
	}

	void OnMouseDown() {
		
		// Nothing happens unless the board reports a selection; the branches below then read
		// selected, which PositionManager sets together with isSelected.
		if (boardManager.GetComponent <BoardManager>().isSelected) {

			// The string comparisons are exact and case-sensitive; a categoryName that matches no
			// branch moves nothing.
			if (categoryName == "Rift1") {

				// The selected object must carry a PositionManager whose categoryName is Soldier,
				// and the call below then needs a SoldierClass on it as well.
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Soldier") {

					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <SoldierClass>().SetDefending1(true);

				}
			}

			else if (categoryName == "Rift2") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Soldier") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <SoldierClass>().SetDefending2(true);

					
				}
			}

			else if (categoryName == "Rift3") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Soldier") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <SoldierClass>().SetDefending3(true);

					// Placing a soldier on the third rift while the tutorial is at step 3 advances
					// the tutorial through Cure; at any other step the tutorial is left alone.
					if (Tutorial.GetComponent<TutorialManager>().tutoStep == 3) {
						Tutorial.GetComponent<TutorialManager>().Cure();
					}
					
					
				}
			}

			else if (categoryName == "Mine1") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Soldier") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <SoldierClass>().SetMining1(true);

					// Either mine counts for tutorial step 2, and both advance it through Defense.
					if (Tutorial.GetComponent<TutorialManager>().tutoStep == 2) {
						Tutorial.GetComponent<TutorialManager>().Defense();
					}

					
				}
			}

			else if (categoryName == "Mine2") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Soldier") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <SoldierClass>().SetMining2(true);

					if (Tutorial.GetComponent<TutorialManager>().tutoStep == 2) {
						Tutorial.GetComponent<TutorialManager>().Defense();
					}
					
				}
			}

			else if (categoryName == "LeadMine") {
				
				// Only the King may take the two lead positions; the setter here is on KingClass
				// instead of SoldierClass.
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "King") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <KingClass>().SetLeadMining(true);
				}
			}

			else if (categoryName == "LeadBuild") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "King") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <KingClass>().SetLeadBuilding(true);
				}
			}

			else if (categoryName == "Rest") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Soldier") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <SoldierClass>().SetResting(true);

					// Resting a soldier at tutorial step 4 advances the tutorial through Research.
					if (Tutorial.GetComponent<TutorialManager>().tutoStep == 4) {
						Tutorial.GetComponent<TutorialManager>().Research();
					}
					
				}
			}

			else if (categoryName == "Research") {
				
				// Research, Heal and the three Build targets accept only a Mage; the Build targets
				// call the repairing setters of MagusClass.
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Mage") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <MagusClass>().SetResearching(true);
				}
			}

			else if (categoryName == "Heal") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Mage") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <MagusClass>().SetCuring(true);
				}
			}

			else if (categoryName == "Build1") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Mage") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <MagusClass>().SetRepairing1(true);
				}
			}
			
			else if (categoryName == "Build2") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Mage") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <MagusClass>().SetRepairing2(true);
				}
			}
			
			else if (categoryName == "Build3") {
				
				if (boardManager.GetComponent <BoardManager>().selected.GetComponent <PositionManager>().categoryName == "Mage") {
					
					boardManager.GetComponent <BoardManager>().selected.transform.position = this.gameObject.transform.position;
					boardManager.GetComponent <BoardManager>().selected.GetComponent <MagusClass>().SetRepairing3(true);
				}
			}


			AudioManager.GetComponent<SFXManager>().PlayMove();
		}
	}
}//public class
