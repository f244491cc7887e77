using UnityEngine;

public class Mainmenuss : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void playgame()
	{
		// Scene 1 is the first level.
		Application.LoadLevel(1);
	}
}
