/*
 * Loads the scene at the given build index through Application.LoadLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadOnClick : MonoBehaviour {

	public void LoadScene(int level){
		
		Application.LoadLevel(level);

	}
}
