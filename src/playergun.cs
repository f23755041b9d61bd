using UnityEngine;

public class playergun : MonoBehaviour {

	//Variavel para a arma
	public GameObject laser;

	//Variável para a velocidade do tiro
	public float speed;

	//Variável para ir buscar o som
	AudioSource Audio;

	//Variavel para a taxa de disparo do tiro
	public float firerate = 0.2f;

	// Use this for initialization
	void Start () {
		Audio = gameObject.GetComponent <AudioSource> ();
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			// Holding space fires every firerate seconds; 0.2 gives 5 shots/s. It stops on
			// release.
			InvokeRepeating ("fire",0.000000001f, firerate);
	
		} 
		if (Input.GetKeyUp (KeyCode.Space)) {
			CancelInvoke("fire");
		}
		
	}
	//Função de ataque
	public void fire(){
		Audio.Play();
		GameObject _laser = Instantiate (laser,transform.position,Quaternion.identity);
		_laser.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0,speed);
	}
	//Para a função acima qaundo se clica com o rato no sítio definido do ecrã
	public void ButtonClicked(){
		// On-screen button press starts the same repeated fire.
		InvokeRepeating ("fire",0.000000001f, firerate);
	}
	//Para a função acima quando se deixa de clicar no ponto definido do ecrã
	public void Buttonup(){

		// Releasing the on-screen button stops the repeated fire.
		CancelInvoke("fire");
	}
}
