using UnityEngine;

public class CloudsBehindTrees : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// bring to back
		renderer.material.renderQueue = 2900;
	}
}
