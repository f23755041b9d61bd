/*
 * Button handlers that switch scenes: some load by name, some step relative to the current build
 * index, and Continiue loads the saved index; no string argument is read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class start : MonoBehaviour {
	
	//Chamar diferentestelas ou seja diferentes niveis
	public void StartGame(string name)
	{
		SceneManager.LoadScene("lvl 01");
	}

	public void quitgame(string name){
		Application.Quit();
	}

	public void startmenu(string name){
		SceneManager.LoadScene ("start menu");
	}

	public void win(string name){
		SceneManager.LoadScene ("win");
	}

	public void levels(string name){
		SceneManager.LoadScene ("lvls");
	}

	public void playagain(string name){
		SceneManager.LoadScene (Application.loadedLevel - 1);
	}

		public void nextlevel(string name) {
				SceneManager.LoadScene (Application.loadedLevel + 1);
		}

		public void nextlevelwin(string name) {
				SceneManager.LoadScene (Application.loadedLevel + 2);
		}

		public void Continiue ()
		{
				// With nothing saved, GetInt returns 0, so this loads the first scene in the build
				// list.
				SceneManager.LoadScene (playerprefsmanager.GetCurrentLevel ());
		}
}
