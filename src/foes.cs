/*
 * Waits until this object has no children, then spawns nextformation at the prefab's own position
 * and destroys itself. The two score checks together cover every score, so the spawn happens
 * whenever nextformation is set.
 */
using UnityEngine;

public class foes : MonoBehaviour {
	public GameObject nextformation;
	public int maxscore = 400 ;
	private scorekeeper ScoreKeeper; 
	// Use this for initialization
	void Start () {
		ScoreKeeper = GameObject.Find ("score").GetComponent<scorekeeper> ();
	}
	// Update is called once per frame
	void Update () {
		if (transform.childCount <= 0)
		{
			if (nextformation && ScoreKeeper.sscore < maxscore)
			{
			Instantiate (nextformation,nextformation.transform.position,Quaternion.identity);
			}
			if (nextformation && ScoreKeeper.sscore >= maxscore)
			{
				Instantiate (nextformation,nextformation.transform.position,Quaternion.identity);
			}

			if (nextformation) 
			{
				Destroy (gameObject);

			}
		}

	}
}
