using UnityEngine;

public class GizmoObject : MonoBehaviour {

	public Color GColor = Color.white;	//Color of Gizmo Object . . .
	public float GSize = 1f;	//Size of Gizmo Object . . .

	void OnDrawGizmos()
	{
		Gizmos.color = GColor;	//Setting Color Of Gizmo Object . . .
				
		//The Direction The Object Faces, Half A Unit Long . . .
		Vector3 Direction = transform.TransformDirection (Vector3.forward) / 2;
		
		// The ray is drawn before the matrix is set, so it uses world space.
		Gizmos.DrawRay(transform.position, Direction);	//Making a Line Which Shows it's Direction . . .
	
	//A Matrix having the Size , Position and Rotation which will be manged in Script . . .	
	Matrix4x4 Rotater = Matrix4x4.TRS(transform.position, transform.rotation , Vector3.one * GSize);	
		Gizmos.matrix = Rotater;	//Setting the Matrix . . .
		
		Gizmos.DrawCube (Vector3.zero, Vector3.one);	//The matrix sets the size of cube . . .
	}
}
