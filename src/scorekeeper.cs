using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The totals are static, so they carry over between scenes and are shared by every scorekeeper.
/// </summary>
public class scorekeeper : MonoBehaviour {
	//Variável que vai buscar a pontuação
	public static int score;
	/// <summary>
	/// This is a per-instance copy of score, refreshed each frame for readers such as foes.
	/// </summary>
	public int sscore;
	//Variável que vai buscar a diferença entre os pontos ganhos e os que perdeu
	public static int dif;
	//Texto do score
	public Text text;
	//penalisação do player ao colidir com o inimigo
	public static int penalty;
	// Update is called once per frame
	void Update () {
		//definir que sscore= score
		sscore = score;
		//fórmula da pontução total
		dif = score - penalty;
		//Se o score for menor que 0 ele ser igual a 0
		if (dif <= 0)
			dif = 0;
		//Se o score for maior que 0 indicar o score na UI
			if(score > 0 )
				text.text = "Score="+dif;
	}

	//Acção para os pontos
	public void Score(int points){
		// Kills add to the raw score; the shown value is score minus penalty, floored at 0.
		score += points;
	}

	//ação para o cálculo da pontuação total
	public void Penalty(int points){
		penalty += points;
	}

	//Resetar os pontos para nova pontution caso o player morra e recomece o nível
	public void Reset()
	{
		// This clears both totals so a restarted level counts from zero.
		score = 0;
		penalty = 0;
	}
}
