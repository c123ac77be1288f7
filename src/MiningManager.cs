/*
 * Adds crystal to the shared ResourceManager about once per second while any of the four mining
 * flags is set, and plays a mining sound each time. The amount comes from
 * ResourceManager.SetCrystalOutput, using soldierOne's mining skill plus the king's leadership
 * bonus only while the king is leading mining.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiningManager : MonoBehaviour {

	public int stoneOutput = 0;
	public int crystalOutput = 0;
	public int metalOutput = 0;												//These are the resources
	public int stone = 0;
	public int crystal = 0;
	public int metal = 0;

	public GameObject soldierOne;															//This is used to call the soldier
	public GameObject king;																	//This is used to call the king
	public GameObject ResourceManager;										//This is the resource manager

	public bool isMined = false;
	public bool isMined1 = false;
	public bool isMined2 = false;
	public bool isMined3 = false;
	public bool isMined4 = false;
	public bool isLed;

	public GameObject AudioManager;

	private int nextUpdate=1;
	
	void Start () {
		isMined = false;
		isLed = false;
	}
	
	void Update () {
		// The four per-slot flags are set from outside; isMined is recomputed here every frame, so
		// a direct write to it is overwritten on the next Update.
		isMined = isMined1 || isMined2 || isMined3 || isMined4;
		
		// Limits the work to once per whole second: at Time.time 3.4, nextUpdate becomes 4, so the
		// next pass runs at 4.0 or later, even after a long frame.
		if (Time.time >= nextUpdate) {
		nextUpdate = Mathf.FloorToInt(Time.time) + 1;
	
		if (isMined) {

			if (king.GetComponent <KingClass>().isLeadingMining) {
			crystalOutput = ResourceManager.GetComponent <ResourceManager>().SetCrystalOutput (soldierOne.GetComponent <Stats>().miningSkill, king.GetComponent <Stats>().leadership);
			ResourceManager.GetComponent <ResourceManager>().crystal = ResourceManager.GetComponent <ResourceManager>().crystal + crystalOutput;
			}
			else {
			// A leadership of 0 makes the bonus term zero, so the output equals the soldier's
			// mining skill.
			crystalOutput = ResourceManager.GetComponent <ResourceManager>().SetCrystalOutput (soldierOne.GetComponent <Stats>().miningSkill, 0);
			ResourceManager.GetComponent <ResourceManager>().crystal = ResourceManager.GetComponent <ResourceManager>().crystal + crystalOutput;
			}

			AudioManager.GetComponent<SFXManager>().PlayMine();
		} //if is mined
	} //Time.time
	}//Update
}//public class
