using UnityEngine;

public class BallMenuSelector : MonoBehaviour {

	public int numBola;

	GameObject b1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
