/*
 * Plays an iTween scale-up then fade-out whenever the object is enabled, and stops the tweens and
 * resets it when disabled.
 */
using UnityEngine;

public class horizontalAnimScript : MonoBehaviour 
{
	void OnEnable ()
	{
		animate();
	}

	void OnDisable()
	{
		init ();
	}

	void init ()
	{
		iTween.Stop(gameObject);
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0f,"y" , 0f, "time",0.1f ,"easetype", iTween.EaseType.linear));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time",0.1f));
	}

	void animate ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", 2.2f, "y", 2f ,"time",0.2f , "easetype", iTween.EaseType.linear));
		// The 0.2 s delay matches the scale time, so fading starts once scaling ends.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "delay", 0.2f ,"time",0.2f));
	}

}
