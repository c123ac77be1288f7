/*
 * Plays a random track from soundtrack, then picks another random track each time the AudioSource
 * stops, so music keeps playing.
 */
using UnityEngine;

public class RandomAudio : MonoBehaviour {

	public AudioClip[] soundtrack;
	AudioSource musica;

	void Start(){

		musica = gameObject.GetComponent<AudioSource> ();

		if(!musica.playOnAwake){
			musica.clip = soundtrack[Random.Range(0, soundtrack.Length)];
			musica.Play();
		}
	}

	void Update(){

		if(!musica.isPlaying){
			musica.clip = soundtrack[Random.Range(0, soundtrack.Length)];
			musica.Play();
		}
	}
}
