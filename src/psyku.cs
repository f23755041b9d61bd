using UnityEngine;
using UnityEngine.SceneManagement;

public class psyku: MonoBehaviour {
	//Declaração das variáveis
	//Variável para guardar o sprite da vida do inimigo
	public GameObject hpsprite;
	public Sprite[] psykusprite;
	//Adiciono a variavel ScoreKeeper que é o meu gameobject score
	private scorekeeper ScoreKeeper;
	public AudioClip dead;
	//Variáveis para o prefab dos sinimigos xploder e o hybrid
	public GameObject xploder;
	public GameObject hybrid;
	//hp do inimigo
	public int hp = 100;
	//indice dos sprites do inimigo
	public int index;
	//pontos que o player ganha quando o inimigo morre
	public int scorevalue = 100;

	int totalhp;
	// Use this for initialization
	void Start () {
		hpsprite = GameObject.FindGameObjectWithTag ("pshp");
		ScoreKeeper = GameObject.Find ("score").GetComponent<scorekeeper> ();
		// Xploders spawn every 1 to 2 s. The interval is rolled once, at start.
		InvokeRepeating ("xploders", Random.Range (0.25f, 0.5f), Random.Range (1f, 2f));
		// With integer arguments Random.Range gives 2 to 5 s, never 6.
		InvokeRepeating ("Hybrid", Random.Range (0.25f, 0.5f) ,Random.Range (2,6));
		totalhp = hp;


	}
	// Update is called once per frame
	void Update () {
		// The last threshold that passes wins, so each 4 hp lost advances one sprite; hp 50 gives
		// index 12, and hp 100 gives 24.
		if(hp <= 100)
			index = 24;
		if(hp <= 96)
			index = 0;
		if(hp <= 92)
			index = 1;
		if(hp <= 88)
			index= 2;
		if(hp <= 84)
			index = 3;
		if(hp <= 80)
			index = 4;
		if(hp <= 76)
			index = 5;
		if(hp <= 72)
			index = 6;
		if(hp <= 68)
			index= 7;
		if(hp <= 64)
			index = 8;
		if(hp <= 60)
			index= 9;
		if(hp <= 56)
			index = 10;
		if(hp <= 52)
			index = 11;
		if(hp <= 48)
			index= 12;
		if(hp <= 44)
			index = 13;
		if(hp <= 40)
			index= 14;
		if(hp <= 36)
			index = 15;
		if(hp <= 32)
			index= 16;
		if(hp <= 28)
			index = 17;
		if(hp <= 24)
			index = 18;
		if(hp <= 20)
			index = 19;
		if(hp <= 16)
			index = 20;
		if(hp <= 12)
			index= 21;
		if(hp <= 8)
			index = 22;
		if(hp <= 4)
			index= 23;
		// A missing sprite in the array leaves the current one shown.
		if (psykusprite[index]) {
			hpsprite.GetComponent<SpriteRenderer>().sprite = psykusprite [index];
		}
		
	}

	//Destruir o objeto gameobject	
	void destroy(){
		Destroy (this.gameObject);
		// Progress is saved before the next scene loads.
		playerprefsmanager.SetCurrentLevel (3);
		SceneManager.LoadScene(Application.loadedLevel + 1);
	}
	
	//Verificar se foi atingido pelo tiro do player
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			hp--;
			if(hp == 0){
				AudioSource.PlayClipAtPoint(dead,transform.position);
				// Points are added right away; only removal and the scene change wait 0.1 s.
				ScoreKeeper.Score (scorevalue);
				Invoke ("destroy",0.1f);		
			}
		}	
	}
	//Variável para criar os laseres do inimigo xploder
	void xploders(){
		Instantiate (xploder,transform.position,Quaternion.identity);
	}
	//Variável para criar os inimigos hybrid
	void Hybrid(){
		// Hybrids spawn 1.5 units below the boss.
		Instantiate (hybrid,new Vector2(transform.position.x,transform.position.y-1.5f),Quaternion.identity);
	}
}
