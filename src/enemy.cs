using UnityEngine;

public class enemy : MonoBehaviour {
	//Declaração das variaveis

	private scorekeeper ScoreKeeper; 
	public AudioClip dead;
	//sprite que vão aparecendo consoante os hp
	public Sprite[] sprite;
	//hp do inimigo
	public int hp = 1;
	//pontos que o player ganha quando o inimigo morre
	public int scorevalue = 10;
	// Use this for initialization
	void Start () {
		ScoreKeeper = GameObject.Find ("score").GetComponent<scorekeeper> ();
	}
	// Update is called once per frame
	void Update () {	
	}

	//Destruir o objeto gameobject	
	void destroy(){
		ScoreKeeper.Score (scorevalue);
		Destroy (this.gameObject);
	}

	//Verificar se foi atingido pelo tiro do player
	void OnTriggerEnter2D(Collider2D col){
		// Only objects tagged "Player" do damage here, which includes the player's shots.
		if (col.gameObject.tag == "Player") {
			hp--;
			if(hp <= 0){
		   		AudioSource.PlayClipAtPoint(dead,transform.position);
				// The score is added and the object removed 0.1 s later, giving the death sound
				// time to start.
				Invoke ("destroy",0.1f);					
			}
		}	
	}
}
