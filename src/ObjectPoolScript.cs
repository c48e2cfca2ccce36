/*
 * Keeps reusable instances of one prefab and treats any inactive instance as free. Start fills the
 * list with initialNumInPool deactivated copies, so callers need Start to have run.
 * getPooledObject returns the first inactive instance without activating it. The caller must
 * activate it before asking again, as the spawn and emit methods do, or it gets the same object
 * back.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolScript : MonoBehaviour {
	public string logTag = "";

	public GameObject pooledObject;
	public int initialNumInPool = 15;
	public bool willGrow = true;
	
	public List<GameObject> pooledObjects;
	
	// Use this for initialization
	void Start () {
		pooledObjects = new List<GameObject>();
		
		for (int i = 0; i < initialNumInPool; i++) {
			GameObject obj = makeNewObject();
			pooledObjects.Add(obj);
		}
	}
	
	// Update is called once per frame
	void Update () {}
	
	public GameObject getPooledObject() {
		for (int i = 0; i < pooledObjects.Count; i++) {
			if (!pooledObjects[i].activeInHierarchy) {
				Debug.Log("Available object found in " + logTag + " pool");
				return pooledObjects[i];
			}
		}
		
		// Each miss adds one more permanent instance; with willGrow off, callers get null.
		if (willGrow) {
			GameObject newObj = makeNewObject();
			pooledObjects.Add(newObj);

			Debug.Log("New object created in " + logTag + " pool");
			return newObj;
		}
		
		Debug.Log("Object is unavailable from " + logTag + " pool");
		return null;
	}
	
	private GameObject makeNewObject() {
		GameObject obj = (GameObject) Instantiate(pooledObject);
		obj.SetActive(false);
		return obj;
	}
}
