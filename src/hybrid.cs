using UnityEngine;

public class hybrid : MonoBehaviour {
	//Declaração das variaveis

	//Faz com a variavel player igual ao gameobject game
	GameObject player;
	//Variavel para meter pontos na parte debaixo da UI
	private scorekeeper ScoreKeeper; 
	//Som para quando ele morrer	
	public AudioClip dead;
	//variavels para introduzir os sprites
	public Sprite[] sprite;
	//hp do inimigo
	public int hp = 2;
	//pontos que o player ganha quando o inimigo morre
	public int scorevalue = 10;
	//velocidade de ataque do inimigo
	public float speed = 8f;
	// Use this for initialization
	void Start () {
		//Player é o player com a tag playerp
		player = GameObject.FindGameObjectWithTag("playerp");
		//Score é o gameobject score
		ScoreKeeper = GameObject.Find ("score").GetComponent<scorekeeper> ();
	}
	// Update is called once per frame
	void Update () {
		//Ataque do inimigo quando o hp chega a 1
		if (hp <= 1)
						xpolder ();
	}
	
	//Função para somar os pontos e destruir o inimigo
	void destroy(){
		// Points are added at the end of the 0.1 s delay, not on the killing hit.
		ScoreKeeper.Score (scorevalue);
		Destroy (this.gameObject);
	}
	
	//Verificar se foi atingido pelo tiro do player e som para quando ele morrer
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			hp--;
			// The sound plays on every hit, not just the fatal one.
			AudioSource.PlayClipAtPoint(dead,transform.position);
			if(hp <= 0){
				Invoke ("destroy",0.1f);
			}
		}
	}

	//Função do moviemto do inimigo
	public void xpolder(){
		//Variável que compara a posição do inimigo com o da nave do player
		if (transform.position.x > 0) {
			//Arterar a posição original do inimigo comparada com a nave
			if (player.transform.position.x > 0){
				Vector3 target = new Vector3(player.transform.position.x+1.5f,player.transform.position.y,player.transform.position.z);
				// MoveTowards never overshoots, so each frame moves at most speed*deltaTime; 8 at
				// 60 fps is about 0.13 units.
				transform.position = Vector3.MoveTowards(transform.position,target, speed*Time.deltaTime);
			}
			//Arterar a posição original do inimigo comparada com a nave
			if (player.transform.position.x < 0){
				Vector3 target = new Vector3(player.transform.position.x-6,player.transform.position.y,player.transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position,target, speed*Time.deltaTime);
			}
		
		}
		//Variável que compara a posição do inimigo com o da nave do player
		if (transform.position.x < 0) {
			//Arterar a posição original do inimigo comparada com a nave
			if (player.transform.position.x > 0){
				Vector3 target = new Vector3(player.transform.position.x+6,player.transform.position.y,player.transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position,target, speed*Time.deltaTime);
			}
			//Arterar a posição original do inimigo comparada com a nave
			if (player.transform.position.x < 0){
				Vector3 target = new Vector3(player.transform.position.x-1.5f,player.transform.position.y,player.transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position,target, speed*Time.deltaTime);
			}
			
		}
		//Função para destuir o objeto campo wall encostar a area de baixo
		if (transform.position.y <= -6.0f){
			// The enemy is removed once it has dived to y = -6.
			Destroy (this.gameObject);
		}

	}
}
