using UnityEngine;

public class laser : MonoBehaviour {

	public bool enemy;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	//Função para destruir os laseres quando encostarem uns nas outros ou numa bounding box que
	//neste caso são as paredes
	void OnTriggerEnter2D(Collider2D col){
		// A player shot disappears on an "enemy" hit, and an enemy shot on a "Player" hit.
		if (!enemy && col.gameObject.tag == "enemy")
			Destroy (this.gameObject);
		
		if (enemy && col.gameObject.tag == "Player") 
			Destroy (this.gameObject);		
	}
}
