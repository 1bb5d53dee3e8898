using UnityEngine;

public class CompletePop : MonoBehaviour {

	public Animator CompleteAnim;
	// Use this for initialization
	void Start () {
	
		CompleteAnim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	// This is a one-shot flag. Clearing it keeps the animation from being restarted on every
	// frame.
	if (StageClear.CheckComplete ==1) 
		{
			CompleteAnim.Play("PanalPop");
			StageClear.CheckComplete = 0;
		
		}
	}
}
