/*
 * A behaviour whose Start and Update are empty, so it does nothing at runtime.
 */
using UnityEngine;

public class SceneBeh : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
