using UnityEngine;

public class bosslaser : MonoBehaviour {
	//Declaração das variáveis
	//Variável do prefab do laser do inimigo
	public GameObject laser;

	//Variável para som para quando o inimigo dispara
	AudioSource Audio;

	//Variáveis de alteração
	public float speed = 5.0f;

	public float firerate = 2.5f;  

	// Use this for initialization
	void Start () {
		Audio = gameObject.GetComponent <AudioSource> ();
		// The interval is scaled by 0.5 to 1.5 once at start; 2.5 gives between 1.25 s and 3.75 s,
		// fixed for this object.
		float _firerate = firerate*(Random.value + 0.5f );
		// The first shot comes after 1 to 2 s, so bosses do not fire in sync.
		InvokeRepeating ("fire",Random.Range (1f, 2f), _firerate);
	}
	
	// Update is called once per frame
	void Update () {
	}

	//Função para disparar os inimigos
	public void fire(){
		//Variável para disparar o laser do inimigo
		GameObject _laser = Instantiate (laser,transform.position,Quaternion.identity);
		// Each shot drifts sideways by up to 1 unit/s while falling at speed.
		_laser.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-1f, 1f), -speed);
		Audio.Play ();
	}
}
