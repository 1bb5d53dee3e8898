/*
 * Plays the pause animation once each time GameManager.CheckPause is set to 1, then clears that
 * flag.
 */
using UnityEngine;

public class PauseAnim : MonoBehaviour {

	public Animator PauseAnimation;

	void Start () 
	{
		PauseAnimation = GetComponent<Animator>();
	}

	void Update () 
	{

		if (GameManager.CheckPause == 1) 
		{
			PauseAnimation.Play("PuaseAnim");
			GameManager.CheckPause = 0;
		}
	}
}
