using UnityEngine;

public class DoorOpener : MonoBehaviour {

	public Animator Door;
	// Use this for initialization
	void Start () {
		Door = GetComponent<Animator> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col)
	{
		// Only colliders tagged "Player" open the door. The tag string must match exactly.
		if(col.gameObject.tag == "Player")
		{
			Door.Play("DoorOpening");
		}
	}
}
