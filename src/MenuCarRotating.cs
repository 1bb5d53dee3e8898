/*
 * Turns this object about its Y axis at 30 degrees per second, starting half a second after the
 * first frame.
 */
using UnityEngine;
using System.Collections;

public class MenuCarRotating : MonoBehaviour 
{
	int checkwait;
	void Start () 
	{
	
	}
	

	void Update () 
	{

		StartCoroutine (WaitPlease());
		if (checkwait == 1) 
		{
			gameObject.transform.Rotate(0, 30*Time.deltaTime, 0);
		}

	}

	IEnumerator WaitPlease()
	{
		yield return new WaitForSeconds (0.5f);
		checkwait = 1;
	}
}
