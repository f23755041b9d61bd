using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scoretraget : MonoBehaviour {
	//variável do score
	private scorekeeper ScoreKeeper; 
	//variável do score obtido
	public int target;
	//Variável do texto na cena
	public Text text;
	// Use this for initialization
	void Start () {
		//metodo que vai buser o gameobject dif que faz a comparação entre os pontos totais que o player fez
		//e o score que obteve
		ScoreKeeper = GameObject.Find ("dif").GetComponent<scorekeeper> ();
	}
	// Update is called once per frame
	void Update () {
		//mostrar o target que o jogador tem de faze caso queira passar para o seguinte
		text.text = "target=" + target;

		//Carregar para o seguinte nivel caso o score para passar seja igual ou maior ao da variável
		if (scorekeeper.dif >= target) {
			// This checks the static dif every frame; reaching target saves progress and loads the
			// next scene.
			playerprefsmanager.SetCurrentLevel (3);
			SceneManager.LoadScene(Application.loadedLevel + 1);
		}
	}
}
