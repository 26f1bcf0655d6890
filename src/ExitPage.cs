/*
 * Awake stores itself in Obj; HideInviteOnly deactivates InvitePanel, which must be assigned
 * first.
 */
using UnityEngine;

public class ExitPage : MonoBehaviour {

	public GameObject InvitePanel;
	public static ExitPage Obj;

	void Awake()
	{
		Obj = this;
	}

	public void HideInviteOnly()
	{
		InvitePanel.SetActive(false);
	}
}
