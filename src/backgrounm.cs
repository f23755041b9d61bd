/*
 * Keeps one music player alive across scene loads. The first copy claims the static slot, later
 * copies destroy themselves, and each load restarts looping playback with a chosen clip.
 */
using UnityEngine;

public class backgrounm: MonoBehaviour {

	//Declaração das variavéis públicas

	public AudioClip startclip;
	public AudioClip Gameclip;

	private static backgrounm instance = null;

	private AudioSource music;

	void Awake () {
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
		} else {
			instance = this;

				music = GetComponent<AudioSource> ();
				music.clip = startclip;
		}
		DontDestroyOnLoad (this.gameObject);

	}

	void OnLevelWasLoaded (int level) {
		music.Stop ();
		
		// Indices 2, 5, 8, 11, 14 and 17 get Gameclip, and the indices listed here get startclip;
		// an index in neither list, such as 19, replays the previous clip.
		if (level == 0 || level == 1 || level == 3 || level == 4 || level == 6 
		    || level == 7 || level == 9 || level == 10 || level == 12 || 
			level == 13 || level == 15 || level == 16 || level == 18) {
			music.clip = startclip;
		}
		
		if (level == 2 || level == 5 || level == 8 || level == 11 || level == 14 || level == 17) {
				music.clip = Gameclip;
		}
		music.loop = true;
		music.Play ();
	}

	void Update () {
	}
}
