/*
 * Exposes a Quit method that closes the application through Application.Quit.
 */
using UnityEngine;

public class QuitApp : MonoBehaviour {

	public void Quit () {
		Application.Quit ();
	}
}
