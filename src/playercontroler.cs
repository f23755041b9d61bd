using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class playercontroler : MonoBehaviour
{
		//Declaração das variaveis
		//Variavel para mudar a velocidade da navve caso queira
		public float moveforce;

		//Variável para guardar os sprites do player
		public Sprite[] player;

		//Adiciono a variavel ScoreKeeper que é o meu gameobject score
		private scorekeeper ScoreKeeper;

		//Variável para guardar os sprites da vida do player
		public Sprite[] Hp;

		//Variavel para ir buscar o meu gameobject HP
		public GameObject hpsprite;

		//Variavel para buscar o meu slider da cena que serve para o mover na vertical
		public Slider slider;

		//Vida total do player
		public int hp = 5;

		//Variável para gerar um numero random para o movimento inicial da nave
		private int inicio;

		//Variáveis para o movimento da navve depois de entrar em campo, movimento lateral
		private Vector2 right;
		private Vector2 left;

		//Variável para o valor da velocidade do movimento da nave lateral
		public float moverate = 0.005f;

	// Use this for initialization
		void Start ()
		{
				//Mete o sprite da nave a mostrar a nave de frente para a cena
				GetComponent<SpriteRenderer> ().sprite = player [0];

				//Velocidade aplicada ao movimento inicial
				left = new Vector2 (-moveforce, 0);
				right = new Vector2 (moveforce, 0);

				//Numero random que vai escolher que o movimento inicial que a nave terá
				inicio = Random.Range (1,2);
				if (inicio <= 1.5) {
						//Se o numero for inferior a 1.5 ela terá o movimento inicial assim
						GetComponent<Rigidbody2D> ().velocity = left;
						//e terá o sprite correspondente, ou seja, a olhar para a esquerda
						GetComponent<SpriteRenderer> ().sprite = player [3];
				}
				//se for maior a nave move-se ao contrário do que foi referido acima
				if (inicio > 2) {
						GetComponent<Rigidbody2D> ().velocity = right;
						GetComponent<SpriteRenderer> ().sprite = player [1];
				}
				//buscar a variável scorekeeper que é um método do gameobject score
				ScoreKeeper = GameObject.Find ("score").GetComponent<scorekeeper> ();
		
		}

		// Update is called once per frame
	void Update ()
	{
		//indice apartir do qual os sprites de hp irão acender ou apagar de acordo com a hp
		int index = 5 - hp;
		//busca o sprite
		hpsprite.GetComponent<SpriteRenderer>().sprite = Hp[index];
		//Limua o movimento esuerda direita da nave para que ela não saia dos extremos da campo
		Vector3 pos = transform.position;
				// x is clamped to ±6.2 and y to -4.1..4.05 every frame, whatever moved the ship.
				pos.x = Mathf.Clamp (transform.position.x, -6.2f, 6.2f);
				pos.y = Mathf.Clamp (transform.position.y, -4.1f, 4.05f);
				transform.position = pos;

				//Ação para quando prime a tecla da esquerda que ela se mova com determinada velocidade para a esquerda
				if (Input.GetKeyDown (KeyCode.LeftArrow)) {
						// A tiny first delay makes the first step near instant; after that the
						// ship moves 0.1 units every moverate seconds. With 0.005 that is up to 20
						// units/s, limited by frame rate.
						InvokeRepeating ("Left", 0.000000001f, moverate);
						//Ação para quando se soltar a tecla da esquerda que cancele o movimento
				}
				// Releasing the key stops the repeat and leaves the sprite facing left.
				if (Input.GetKeyUp (KeyCode.LeftArrow)) {
						CancelInvoke ("Left");
						//E o sprite muda para mostrar a virar para a esquerda
						GetComponent<SpriteRenderer> ().sprite = player [3];
				}
			
				//Ação para quando prime a tecla da direta que ela se mova com determinada velocidade para a diretia
				if (Input.GetKeyDown (KeyCode.RightArrow)) { 
						// This mirrors the left-arrow handling.
						InvokeRepeating ("Right", 0.000000001f, moverate);
						//Ação para quando se soltar a tecla da direita que cancele o movimento
				}
				if (Input.GetKeyUp (KeyCode.RightArrow)) {
						CancelInvoke ("Right");
						//E o sprite muda para mostrar a virar para a diretia
						GetComponent<SpriteRenderer> ().sprite = player [1];
				}
		
		}
	//função para as colisões com os tamanhos da caixa de colisão
		void OnCollisionEnter2D (Collision2D collision)
		{
				// A physical collision costs hp but adds no score penalty.
				if (collision.gameObject.tag == "enemy") {
						hp--;
				}
				if (hp <= 0)
						Destroy (this.gameObject);
		}
	//valor do slider da UI para o movimento da nave na vertical
		public void ValueChangeCheck ()
		{
				// The slider sets x directly and pins y to -3.556.
				transform.position = new Vector2 (slider.value, -3.556f);
		}

		void OnTriggerEnter2D (Collider2D col)
		{
				// A trigger hit costs 1 hp and 20 points of penalty.
				if (col.gameObject.tag == "enemy") {
						hp--;
						ScoreKeeper.Penalty (20);
				}
				if (hp <= 0) {
						Destroy (this.gameObject);
						// On death this loads the scene one index below the current one.
						SceneManager.LoadScene(Application.loadedLevel - 1);
			
				}
		}
	//função para mover à direta
		public void Right ()
		{
				// Each step moves 0.1 units and pins y to the ship's row.
				transform.position = new Vector2 (transform.position.x + 0.1f, -3.556f);
		}
	//função para mover à esquerda
		public void Left ()
		{
				transform.position = new Vector2 (transform.position.x - 0.1f, -3.556f);
		}
}
