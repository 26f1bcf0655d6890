using UnityEngine;

/// <summary>
/// Menu items of the friends' strip; only its type is used here.
/// </summary>
public class OpenMenuItems : MonoBehaviour {
}
