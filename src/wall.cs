using UnityEngine;

//Classe para destruir os objetos que colidem com o gameobject wall
public class wall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D col){
		// Anything entering this trigger is destroyed, whatever its tag.
		Destroy (col.gameObject);		
	}
}
