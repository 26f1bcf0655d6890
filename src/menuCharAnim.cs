using UnityEngine;

public class menuCharAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//Animates the character to display in screen bigger, and after delay switched to playing happy animations.
				iTween.ScaleTo(gameObject, iTween.Hash("x", 6, "y", 6, "time", 0.6f, "delay", 1.0f,  "easetype", iTween.EaseType.spring));
				// Zoom ends at 1.6s (1.0 delay plus 0.6 time), so happy starts after it.
				Invoke("charHappyAnim", 2.0f);
	}
	
	
	void charHappyAnim () {
		//Plays happy anim and after delay switches back to idle animation.
				GetComponent<Animator>().SetInteger("charAnim", 4);
				Invoke("charIdleAnim", 2.5f);
	}
	void charIdleAnim () {
		//playes the Idle animation, and after delay switches to happy anim.
				GetComponent<Animator>().SetInteger("charAnim",1);
				// Invoke finds methods by name, so renaming breaks the 7.5s loop silently.
				Invoke("charHappyAnim", 5);
	}
	// Update is called once per frame
	void Update () {
		
	}

}
