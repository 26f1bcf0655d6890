/*
 * Closes a popup when its collider is clicked or HidePopup is called. It hides the invite-only
 * view, clears the Facebook popup flag, turns off the scroll camera and slides the popup up over
 * half a second, then restores the board's input.
 */
using UnityEngine;

public class ClosePopup : MonoBehaviour {

	public GameObject Popup;
	public GameObject ScrollCamera;
	
	public bool IsRequestPopup;
	
	public static ClosePopup Obj;
	
	void Awake()
	{
		Obj = this;
	}
	
	void OnMouseDown () 
	{
		HidePopup();
	}
	
	public void HidePopup()
	{
		ExitPage.Obj.HideInviteOnly();
		
		FBMainMenu.IsFBPopupOpened = false;
		ScrollCamera.SetActive(false);
		
		if(IsRequestPopup)Destroy(Popup);
		
		iTween.MoveTo(Popup, iTween.Hash("y",30, "time",0.5f,"oncomplete","DestroyThis","oncompletetarget",this.gameObject));
		
		
		// A local x of 0 on Board1 is logged as the target board being open, so its black image
		// and LController input are left untouched.
		if(GameObject.Find("Board1"))
		{
			if(GameObject.Find("Board1").transform.localPosition.x == 0)
			{
				Debug.Log("alex TargetBoard Opened...");
			}
			else
			{
				TargetBoard.obj.HideBlackImage();
				LController.isEnabled = true;
			}
		}
		else
		{
			TargetBoard.obj.HideBlackImage();
			LController.isEnabled = true;
		}
		
		
	}
	
	public void DestroyThis()
	{
		if(IsRequestPopup)Destroy(Popup);
	}
}
