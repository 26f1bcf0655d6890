using UnityEngine;

/// <summary>
/// Popup that slides the spin wheel in and out and pops its spin and close buttons; obj points at
/// the latest instance so other scripts can call it without a reference.
/// </summary>
public class SpinWheelAnim : MonoBehaviour {
	
	public GameObject SpinBtn;
	public GameObject CloseBtn;
	public static SpinWheelAnim obj;
	
	void Start () {
		// Buttons start invisible and at zero scale so ShowSpinWheel can grow and fade them in
		// from nothing.
		iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 0, "islocal", true));
		iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 0, "islocal", true));
		iTween.ScaleTo(SpinBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true));
        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true));
	}
	
	void Awake() {
		obj = this;
		
	}
	
	public void HideSpinWheel(){
		// Only this tween carries the onComplete, so AfterAnim runs once, about 1.4 s in when the
		// slide, the last hide tween, ends, not once per tween.
		iTween.MoveTo( gameObject, iTween.Hash("y", 12, "time", 1, "delay", 0.4, "easetype", "easeOutBack", "islocal", true, "onComplete", "AfterAnim", "onCompleteTarget", gameObject));
		iTween.ScaleTo(SpinBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1, "delay", 0.1, "easetype", "easeOutBack", "islocal", true));  
		iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1, "delay", 0.15, "easetype", "easeOutBack", "islocal", true));
		iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 0, "time", 1, "delay", 0.2, "easetype", "easeOutBack", "islocal", true));
		iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 0, "time", 1, "delay", 0.25, "easetype", "easeOutBack", "islocal", true));
	}
	
	/// <summary>
	/// Runs after the hide tweens, so the backdrop goes away and the popup is deactivated only when
	/// it has slid out.
	/// </summary>
	void AfterAnim (){
		TargetBoard.obj.HideBlackImage();
		gameObject.SetActive (false);
	}
	
	public void ShowSpinWheel(){
		// The backdrop is shown and the object activated before tweening, since tweens do not play
		// on an inactive object.
		TargetBoard.obj.ShowBlackImage();
		gameObject.SetActive (true);
		// Slides to y -2.94 (local), the shown position; HideSpinWheel sends it back up to y 12.
		iTween.MoveTo( gameObject, iTween.Hash("y", -2.94, "time", 1, "delay", 0, "easetype", "easeOutBack", "islocal", true));
		iTween.ScaleTo(SpinBtn, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1, "delay", 0.3, "easetype", "easeOutBack", "islocal", true));
		iTween.ScaleTo(CloseBtn, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1, "delay", 0.4, "easetype", "easeOutBack", "islocal", true));
		iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 1, "time", 1, "delay", 0.3, "easetype", "easeOutBack", "islocal", true));
		iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 1, "time", 1, "delay", 0.4, "easetype", "easeOutBack", "islocal", true));
	}
}
