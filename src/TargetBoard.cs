/*
 * Awake stores the instance in obj; the show and hide methods toggle BlackImage, which must be
 * assigned first.
 */
using UnityEngine;

public class TargetBoard : MonoBehaviour {

	public GameObject loadingFrndsTxt;
	public GameObject BlackImage;
	public static TargetBoard obj;

	void Awake()
	{
		obj = this;
	}

	public void ShowBlackImage()
	{
		BlackImage.SetActive(true);
	}

	public void HideBlackImage()
	{
		BlackImage.SetActive(false);
	}
}
