/*
 * Spins a ball each frame at a rate set by speed; sendToMS reports jug and bola to the
 * MasterScript on _GameMaster, then speeds this ball to 45 and slows bola1 and bola2 to 10.
 */
using UnityEngine;

public class BallProp : MonoBehaviour {

	public int bola;
	public int jug;
	public GameObject bola1;
	public GameObject bola2;
	MasterScript MS;
	float speed = 10f;

	// Use this for initialization
	void Start () {
		MS = GameObject.Find("_GameMaster").GetComponent<MasterScript>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(new Vector3(speed * Time.deltaTime, -speed * Time.deltaTime, 2*speed * Time.deltaTime));
	}

	public void sendToMS(){
		MS.bola_seleccionada(jug, bola);
		speed = 45f;
		bola1.GetComponent<BallProp>().speed = 10f;
		bola2.GetComponent<BallProp>().speed = 10f;
	}
}
