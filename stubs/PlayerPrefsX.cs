// Replacement for the PlayerPrefsX plug-in, written from the game's calls: int arrays kept in
// PlayerPrefs under the same key, as comma-separated text.
using System.Linq;
using UnityEngine;

public class PlayerPrefsX
{
	/// <summary>Empty when nothing is saved under the key.</summary>
	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key);
		return saved == string.Empty ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
	}

	/// <summary>The saved array, or defaultSize copies of defaultValue when none is saved.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		return PlayerPrefs.HasKey(key) ? GetIntArray(key) : Enumerable.Repeat(defaultValue, defaultSize).ToArray();
	}

	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}
}
