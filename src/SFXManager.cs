using UnityEngine;

/// <summary>
/// Holds the sound pools. Each Play method picks a random clip of its kind on one shared
/// AudioSource.
/// </summary>
public class SFXManager : MonoBehaviour {

	//Variable for "Select" sound
	public AudioClip[] select;
	//Variable for "Move" sound
	public AudioClip[] move;
	//Variable for "Battle" sound
	public AudioClip[] battle;
	//Variable for "Mining" sound
	public AudioClip[] mine;
	//Variable for "Research" sound
	public AudioClip[] research;
	//Variable for when the "Rift" is being attacked
	public AudioClip[] riftAttacked;
	//Variable for when someone is cured
	public AudioClip[] cured;
	//Variable for button
	public AudioClip[] btnGeneric;
	public AudioClip[] btnMouseover;
	//Victory sound
	public AudioClip[] victory;
	//Defeat sound
	public AudioClip[] defeat;
	//Game Starts
	public AudioClip[] gameStarts;

	/// <summary>
	/// There is one source for all effects, so starting a sound cuts off any effect still playing.
	/// </summary>
	private AudioSource sfxPlayer;

	void Start () {
		sfxPlayer = gameObject.GetComponent<AudioSource> ();
	}
	
	void Update () {

	}

	//Call these functions to play sounds
	//Which sound will be played is randomized at the SFXManager, the call only indicates what KIND of sound is being played
	public void PlaySelect () {
		// Random.Range with ints excludes the upper bound, so any index is valid, but an empty
		// array throws.
		sfxPlayer.clip = select [Random.Range (0, select.Length)];
		sfxPlayer.Play ();
	}
	public void PlayMove () {
		sfxPlayer.clip = move [Random.Range (0, move.Length)];
		sfxPlayer.Play ();
	}
	public void PlayBattle () {
		sfxPlayer.clip = battle [Random.Range (0, battle.Length)];
		sfxPlayer.Play ();
	}
	public void PlayMine () {
		sfxPlayer.clip = mine [Random.Range (0, mine.Length)];
		sfxPlayer.Play ();
	}
	public void PlayResearch () {
		sfxPlayer.clip = research [Random.Range (0, research.Length)];
		sfxPlayer.Play ();
	}
	public void PlayRiftAttacked () {
		sfxPlayer.clip = riftAttacked [Random.Range (0, riftAttacked.Length)];
		sfxPlayer.Play ();
	}
	public void PlayCured () {
		sfxPlayer.clip = cured [Random.Range (0, cured.Length)];
		sfxPlayer.Play ();
	}
	public void PlayBtnGeneric () {
		sfxPlayer.clip = btnGeneric [Random.Range (0, btnGeneric.Length)];
		sfxPlayer.Play ();
	}
	public void PlayBtnMouseover () {
		sfxPlayer.clip = btnMouseover [Random.Range (0, btnMouseover.Length)];
		sfxPlayer.Play ();
	}
	public void PlayVictory () {
		sfxPlayer.clip = victory [Random.Range (0, victory.Length)];
		sfxPlayer.Play ();
	}
	public void PlayDefeat () {
		sfxPlayer.clip = defeat [Random.Range (0, defeat.Length)];
		sfxPlayer.Play ();
	}
	public void PlayGameStarts () {
		sfxPlayer.clip = gameStarts [Random.Range (0, gameStarts.Length)];
		sfxPlayer.Play ();
	}
}
