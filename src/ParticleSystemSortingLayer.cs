/*
 * At Start, puts this renderer on the named sorting layer, by default Particles.
 */
using UnityEngine;

public class ParticleSystemSortingLayer : MonoBehaviour {
	public string layerName = "Particles";

	void Start () {
		GetComponent<Renderer>().sortingLayerName = layerName;
	}
}
