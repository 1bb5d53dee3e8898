using UnityEngine;

public class RearLookAt : MonoBehaviour {
	public Transform target;	//Look At Object . . .
	public Vector3 position;	//Position of Camera . . .

	void Update()
	{
		// This is the direction from this object to the target, so the rotation faces the
		// target. Both positions are local, each in its own parent's space.
		Vector3 targetDirection =  target.localPosition - transform.localPosition;
		
		// The position field is added as an offset to that direction.
		Quaternion newRotation = Quaternion.LookRotation (targetDirection + position);
		transform.localRotation = newRotation;
		
	}
}
