using UnityEngine;

/// <summary>
/// The board. A piece that PerabolicPath flew along its curve is handed back here when it lands.
/// </summary>
public class GameManager : MonoBehaviour {

	void Awake()
	{
		JMFUtils.gm = this;
	}

	public void EndTweeen(GameObject piece)
	{
		Destroy(piece);
	}
}
