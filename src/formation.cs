using UnityEngine;

public class formation : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		// An empty formation deletes itself.
		if (transform.childCount <= 0)
		{
			Destroy (gameObject);
		}
	}

	//Desenho para visualizeção dos pontos
	void OnDrawGizmos()
	{
		Gizmos.DrawWireSphere(transform.position, 0.6f);
	}
}
