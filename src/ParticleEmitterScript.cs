/*
 * A pooled particle effect. It starts stopped and hidden, emit moves it to a design-space point
 * and plays it, and Update hides it once the system stops, returning it to its pool.
 */
using UnityEngine;

public class ParticleEmitterScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		GetComponent<ParticleSystem>().Stop();
		gameObject.SetActive(false);
	}
	
	void Start () {
	}

	void Update () {
		if (GetComponent<ParticleSystem>().isStopped) {
			gameObject.SetActive(false);
		}
	}

	public void emit(float xSpawnDesign, float ySpawnDesign) {
		transform.position = MyUtils.getWorldPoint(xSpawnDesign, ySpawnDesign);
		gameObject.SetActive(true);
		GetComponent<ParticleSystem>().Play();
	}
}
