using UnityEngine;

public class egun : MonoBehaviour {
	//Declaração das variáveis
	//Variável do prefab do laser do inimigo
	public GameObject laser;
	//Variável para som para quando o inimigo dispara
	AudioSource Audio;

	//Variáveis de alteração
	public float speed = 5.0f;
	public float firerate = 0.5f;  
	// Use this for initialization
	void Start () {
		Audio = gameObject.GetComponent <AudioSource> ();
		// The interval is scaled once by 0.5 to 1.5; 0.5 gives 0.25 s to 0.75 s between shots.
		float _firerate = firerate*(Random.value + 0.5f );
		// A random first delay of 0.2 to 2 s staggers the guns.
		InvokeRepeating ("fire",Random.Range (0.2f, 2), _firerate);
	}
	
	// Update is called once per frame
	void Update () {
	}
	//Função para disparar os inimigos
	public void fire(){
		//Variável para disparar o laser do inimigo
		GameObject _laser = Instantiate (laser,transform.position,Quaternion.identity);
		_laser.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-1f, 1f), -speed);
		Audio.Play ();
	}
}
