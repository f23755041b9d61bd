using UnityEngine;
using UnityEngine.UI;

public class continiue_text : MonoBehaviour {
	public Text ConText;
	// Use this for initialization
	void Start () {
		// This uses integer division of the saved scene index plus one by three; a saved 5 shows
		// "continue lvl 2".
		ConText.text = "continue lvl " + ((playerprefsmanager.GetCurrentLevel () + 1)/3);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
