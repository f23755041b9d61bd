/*
 * At start, places a copy of the Enemy prefab at each child tagged enemy. Each frame it moves the
 * group sideways at a fresh random rate between speed and twice speed (5 to 10 units per second by
 * default), and turns at x = ±5 or on hitting a wall.
 */
using UnityEngine;

public class boss : MonoBehaviour {
	public GameObject Enemy;

	public bool  right;
	
	public float w = 10.0f;
	public float h = 5.0f;
	
	public float speed = 5.0f;
	
	
	// Use this for initialization
	void Start () {
		spawn ();
	}
	void spawn ()
	{
		foreach (Transform child in transform) {
			if (child.tag == "enemy"){
				GameObject enemy = Instantiate (Enemy,child.transform.position,Quaternion.identity);
				// Parenting each copy under its marker carries it along with the group's movement.
				enemy.transform.parent = child;
			}
		}
	}
	// Update is called once per frame
	void Update () {
		if (transform.childCount <= 0)
		{
			Destroy (gameObject);
		}
		if(right)
			transform.position += Vector3.right * Random.Range(speed,2*speed) * Time.deltaTime;
		else
			transform.position += Vector3.left * Random.Range(speed,2*speed) * Time.deltaTime;
		if(transform.position.x >= 5.0f)
			right = false;
		if(transform.position.x <= -5.0f)
			right = true;
	}
	public void OnDrawGizmos()
	{
		Gizmos.DrawWireCube(transform.position,new Vector3 (w,h));
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "wall") {
			right = !right;		
		}
	}
}
