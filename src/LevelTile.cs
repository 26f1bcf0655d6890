using UnityEngine;

/// <summary>
/// One tile of the friends' score strip.
/// </summary>
public class LevelTile : MonoBehaviour {

	public TextMesh _name;
	public TextMesh _score;
	public Renderer _profilePic;
	public Renderer _profilePicBG;
}
