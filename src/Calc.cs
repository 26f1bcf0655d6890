using UnityEngine;

/// <summary>
/// Sits on the spin wheel: the multiplier of the segment under the pointer.
/// </summary>
public class Calc : MonoBehaviour {

	/// <summary>
	/// One multiplier for each of the wheel's 8 segments of 45 degrees, from z angle 0.
	/// </summary>
	public float[] values = new float[]{1f, 2f, 0f, 1.5f, 3f, 0.5f, 5f, 2.5f};
	public static Calc obj;

	void Awake()
	{
		obj = this;
	}

	public float getvalues()
	{
		int segment = (int)(transform.eulerAngles.z / (360f / values.Length)) % values.Length;
		return values[segment];
	}
}
