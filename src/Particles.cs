/*
 * Spawns a copy of the particle prefab at a given object's position and destroys it one second
 * later.
 */
using UnityEngine;

public class Particles : MonoBehaviour {

	public GameObject particle;
	private GameObject actualParticle;

	void Start () {
	
	}

	void Update () {
	
	}

	public void ParticleInstantiator(GameObject parentPosition){
		actualParticle = Instantiate(particle);
		actualParticle.transform.position = parentPosition.transform.position;
		Destroy(actualParticle, 1f);
	}
	
}
