using UnityEngine;
using UnityEngine.SceneManagement;

public class stardestroyer : MonoBehaviour {
	//Declaração das variáveis
	//Variável para o meu gameobject score
	private scorekeeper ScoreKeeper;
	//Variável para o som quando o inimigo morre
	public AudioClip dead;
	//Variável para a vida do inimigo
	public int hp = 1;
	//Variável para os prontos que o player vai ganhar quando o inimigo morrer
	public int scorevalue = 100;
	//Variáveis para os sprites que vão aparecendo consoante a vida do inimigo
	public Sprite[] sprite;
	//variável de acordo com o que aconteceu no jogo vai alterar o indíce
	private int index;
	//Variáveis do prefab do inimigo
	public GameObject xploder;
	//Variável para mostar a vida do inimigo
	float totalhp;
	// Use this for initialization
	void Start () {
		//Buscar a variável total hp e igualala ao valor de hp no inicio do inimigo
		totalhp = hp;
		//Definir que scorekeeper é igual ao gameobject score
		ScoreKeeper = GameObject.Find ("score").GetComponent<scorekeeper> ();
		//Inimigo xploder pede para "cair" tiros e com uma velocidade random entre os seguintes valores
		InvokeRepeating ("xploders", Random.Range (0.25f, 0.5f), 1f);
	}
	// Update is called once per frame
	void Update () {
	}
	//Função para destruir o gameobject
	void destroy(){
		Destroy (this.gameObject);
		// Progress is saved before the next scene loads.
		playerprefsmanager.SetCurrentLevel (3);
		SceneManager.LoadScene(Application.loadedLevel + 1);
	}

	//Condição para mudar os sprites de acordo com a vida do inimigo 
	void OnTriggerEnter2D(Collider2D col){
		// The sprite is picked from hp before this hit is subtracted, on any trigger. With totalhp
		// 10 and hp 9, index 1 is shown.
		if (hp <= totalhp * 0.9)
			index =1;
		if (hp <= totalhp * 0.8)
			index = 2;
		if (hp <= totalhp * 0.7)
			index= 3;
		if (hp <= totalhp * 0.6)
			index = 4;
		if (hp <= totalhp * 0.5)
			index = 5;
		if (hp <= totalhp * 0.4)
			index= 6;
		if (hp <= totalhp * 0.3)
			index = 7;
		if (hp <= totalhp * 0.2)
			index= 8;
		if (hp <= totalhp * 0.1)
			index= 9;
		// A missing sprite leaves the current one.
		if (sprite[index]) {
			GetComponent<SpriteRenderer>().sprite = sprite [index];
		}
		
		//Verificar se foi atingido pelo tiro do player
		if (col.gameObject.tag == "Player") {
			//Cada colisão vai tirar o dano equivalente a 1 hp
			hp --;
			//Se a vida chegar a 0 a condição dispara a função abaixo, só uma vez
			if(hp == 0){
				//Som para quando ele morrer
				AudioSource.PlayClipAtPoint(dead,transform.position);
				//Chamar a função score do meu gameobject scorekeeper para fazer a soma dos pontos ganhos pela morte do inimigo
				ScoreKeeper.Score (scorevalue);
				//Chamar a função destroy
				Invoke ("destroy",0.1f);
				
			}
		}	
	}
	//Função para gerar os tiros 
	void xploders(){
		//Evariável para gerar tiros que a variável xploder e define a posição para gerar o tiro a posição do inmigo
		Instantiate (xploder,transform.position,Quaternion.identity);
	}
}
