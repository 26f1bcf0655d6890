using UnityEngine;

/// <summary>
/// Loads the friends' scores for the strip; LoadProgress shows while they load.
/// </summary>
public class parseScoreLoaderScript : MonoBehaviour {

	public bool callSlider;
	public bool visibleList;
	public GameObject LoadProgress;
	public static parseScoreLoaderScript obj;

	void Awake()
	{
		obj = this;
	}
}
