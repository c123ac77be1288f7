using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the damage texts and health sliders that CombatManager on the same object writes to.
/// </summary>
public class DynamicTextManager : MonoBehaviour {

	public Text dynamicTextEnemy;
	public Text dynamicTextDefender;

	public Slider EnemySlider;
	public Slider DefenderSlider;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
