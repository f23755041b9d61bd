/*
 * Moves this object each frame toward a point beside the object tagged "playerp", offset sideways
 * by which side of x = 0 each is on, and destroys it once it falls to y -6 or below. When an
 * object tagged "Player" or "playerp" enters its trigger at or below y 5.25, it loses a hit point.
 * At zero it plays a clip, adds scorevalue to the scorekeeper on the "score" object, and destroys
 * itself. Update and the trigger rely on the player and scorekeeper found in Start.
 */
using UnityEngine;

public class xploder : MonoBehaviour
{

	public float speed;
	private GameObject player;
	private scorekeeper ScoreKeeper;
	public int scorevalue = 10;
	public AudioClip dead;
	/// <summary>
	/// Starting at 1, the first counted hit destroys the object.
	/// </summary>
	private int hp = 1;

	// Start is called before the first frame update
	void Start()
	{
		player = GameObject.FindGameObjectWithTag("playerp");
		ScoreKeeper = GameObject.Find("score").GetComponent<scorekeeper>();
	}

	// Update is called once per frame
	void Update()
	{
		// At exactly x = 0 for either object, no branch runs and the object stays put that frame.
		if (transform.position.x > 0)
		{
			if (player.transform.position.x > 0)
			{
				Vector3 target = new Vector3(player.transform.position.x + 1.5f, 
				                             player.transform.position.y, 
				                             player.transform.position.z);
				// MoveTowards limits each step to speed * deltaTime, so the object stops at the
				// target instead of overshooting it.
				transform.position = Vector3.MoveTowards(transform.position, 
				                                         target, 
				                                         speed * Time.deltaTime);
			}

			if (player.transform.position.x < 0)
			{
				// With the player across zero, the target lies 6 units past it, away from this
				// object: a player at -2 gives -8.
				Vector3 target = new Vector3(player.transform.position.x -6, 
				                             player.transform.position.y, 
				                             player.transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position, 
				                                         target, 
				                                         speed * Time.deltaTime);
			}
		}

		if (transform.position.x < 0)
		{
			if (player.transform.position.x > 0)
			{
				Vector3 target = new Vector3(player.transform.position.x +6, 
				                             player.transform.position.y, 
				                             player.transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position, 
				                                         target, 
				                                         speed * Time.deltaTime);
			}

			if (player.transform.position.x < 0)
			{
				Vector3 target = new Vector3(player.transform.position.x - 1.5f, 
				                             player.transform.position.y, 
				                             player.transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position, 
				                                         target, 
				                                         speed * Time.deltaTime);
			}
		}
		if (transform.position.y <= -6f)
		{
			Destroy(gameObject); 
		}
	}
	private void OnTriggerEnter2D(Collider2D col)
	{
		// Hits landing above y 5.25 are ignored, so the object cannot be destroyed there.
		if (transform.position.y <= 5.25)
		{
			if (col.gameObject.tag == "Player")
			{
				hp--;
				if (hp <= 0)
				{
					AudioSource.PlayClipAtPoint(dead, transform.position);
					ScoreKeeper.Score(scorevalue);
					Destroy(gameObject);
				}
			}

			if (col.gameObject.tag == "playerp")
			{
				hp--;
				if (hp <= 0)
				{
					AudioSource.PlayClipAtPoint(dead, transform.position);
					ScoreKeeper.Score(scorevalue);
					Destroy(gameObject);
				}
			}
		}
	}

	void destroy()
	{
		Destroy(gameObject);
	}
}
