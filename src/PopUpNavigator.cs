/*
 * Awake stores the instance in obj; loadingFrndsTxt is a field to assign.
 */
using UnityEngine;

public class PopUpNavigator : MonoBehaviour {

	public GameObject loadingFrndsTxt;
	public static PopUpNavigator obj;

	void Awake()
	{
		obj = this;
	}
}
