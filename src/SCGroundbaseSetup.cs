using UnityEngine;

public class SCGroundbaseSetup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Renderer rend = GetComponent<Renderer>();
		// The name must match a sorting layer defined in the project settings.
		rend.sortingLayerName = "GroundBase";
	}
}
