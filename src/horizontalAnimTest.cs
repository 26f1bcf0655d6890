/*
 * Plays the same scale-up and fade-out on enable, but the scale time, fade delay and horizontal
 * scale sign come from inspector fields.
 */
using UnityEngine;

public class horizontalAnimTest : MonoBehaviour 
{
	public float animTime;
	/// <summary>
	/// Multiplies the target x scale, so -1 mirrors it to x = -2.3.
	/// </summary>
	public float scaleDirection;

	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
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
		iTween.ScaleTo(gameObject, iTween.Hash("x", 2.3f * scaleDirection, "y", 3f ,"time", animTime , "easetype", iTween.EaseType.linear));
		// The delay equals animTime, so fading begins when scaling finishes.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "delay", animTime ,"time",0.2f));
	}

}
