using UnityEngine;

public class playerprefsmanager : MonoBehaviour {
	//Guarda o nivel mais avançado que conseguiu chegar
	const string CURRENT_LEVEL_KEY = "current_level_";

	public static void SetCurrentLevel(int level) {
		// This stores the current scene index plus the offset; scene 2 with 3 saves 5.
		PlayerPrefs.SetInt (CURRENT_LEVEL_KEY, Application.loadedLevel + level);
	}

	public static int GetCurrentLevel(){
		// This returns 0 when nothing has been saved yet.
		return PlayerPrefs.GetInt (CURRENT_LEVEL_KEY);
	}
}
