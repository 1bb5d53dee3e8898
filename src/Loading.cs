using UnityEngine;

public class Loading : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The scene at build index 1 loads as soon as this scene starts.
		Application.LoadLevel (1);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
