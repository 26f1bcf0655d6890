using UnityEngine;

public class gameConfigs : MonoBehaviour {

	/// <summary>
	/// True: the game is built for phones.
	/// </summary>
	public static bool ForMobile = true;
	public static gameConfigs mee;

	void Awake()
	{
		mee = this;
	}

	/// <summary>
	/// Shows a short message; on a phone the system toast, here the log.
	/// </summary>
	public void jarToast(string message)
	{
		Debug.Log("Toast: " + message);
	}
}
