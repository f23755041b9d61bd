using UnityEngine;

public class engen : MonoBehaviour {

	//Variáveis
	public GameObject Enemy;

	public bool  right;

	public float w = 10.0f;
	public float h = 5.0f;

	public float speed = 5.0f;

	// Use this for initialization
	void Start () {
		spawn ();
	}
	/// <summary>
	/// This spawns one Enemy per child tagged "enemy" and parents it to that spawn point.
	/// </summary>
	void spawn ()
	{
		//Variável para gerar os inimigos nos pontos pedidos
		foreach (Transform child in transform) {
			if (child.tag == "enemy"){
				GameObject enemy = Instantiate (Enemy,child.transform.position,Quaternion.identity);
				enemy.transform.parent = child;
			}
		}        
	}
	// Update is called once per frame
	//Função para os inimigos se mexerem e quando houver 0 inimigos eles desaparacem
	//e de acordo com a posição vertical dos intimidos eles andam para a esquerda ou para a diretia
	void Update () {
		// This checks direct children, which are the spawn points, not the enemies.
		if (transform.childCount <= 0)
		{
			Destroy (gameObject);
		}
		// The direction only changes when a wall trigger flips it.
		if(right)
			transform.position += Vector3.right * speed * Time.deltaTime;
		else
			transform.position += Vector3.left * speed * Time.deltaTime;
	}
	public void OnDrawGizmos()
	{
		Gizmos.DrawWireCube(transform.position,new Vector3 (w,h));
	}

	//Função para fazer o inimigo andar para outro lado quando colide com uma BOX COLLIDER2D com o o nome wall
	void OnTriggerEnter2D(Collider2D col){
		// Touching a "wall" trigger reverses the sideways direction.
		if (col.gameObject.tag == "wall") {
			right = !right;		
		}
	}
}
