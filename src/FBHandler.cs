using UnityEngine;

/// <summary>
/// Facebook handler of the friends' strip; only its type is used here.
/// </summary>
public class FBHandler : MonoBehaviour {
}
