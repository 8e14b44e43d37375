using UnityEngine;

// PlayerPrefs with int arrays, which are stored as one comma-separated string under their key.
public class MyPrefs {

	public static int GetInt (string key) {
		return PlayerPrefs.GetInt(key);
	}

	public static int[] GetIntArray (string key) {
		string stored = PlayerPrefs.GetString(key);
		if (stored.Length == 0) {
			return new int[0];
		}
		string[] parts = stored.Split(',');
		int[] values = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++) {
			values[i] = int.Parse(parts[i]);
		}
		return values;
	}

	public static void SetIntArray (string key, int[] values) {
		PlayerPrefs.SetString(key, string.Join(",", values));
	}
}
