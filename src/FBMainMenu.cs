using System.Collections.Generic;
using UnityEngine;

public class FBMainMenu : MonoBehaviour {

	public static bool IsFBPopupOpened;
	public static bool ShoouldShowScores;
	public static FBMainMenu Instance;

	/// <summary>
	/// Profile pictures by Facebook id, as they are loaded.
	/// </summary>
	public Dictionary<string, Texture> ProfilePics = new Dictionary<string, Texture>();

	void Awake()
	{
		Instance = this;
	}

	public Texture GetProfilePic(string fbId)
	{
		Texture pic;
		ProfilePics.TryGetValue(fbId, out pic);
		return pic;
	}
}
