using UnityEngine;

public class BoloScript : MonoBehaviour {

	Vector3 inicio;
	bool derribado;
	MasterScript MS;

	void Awake(){
		inicio = transform.position;
	}

	void Start(){
		MS = GameObject.Find("_GameMaster").GetComponent<MasterScript>();
	}

	// A pin below y = -10 is down; it is counted once until reset.
	void Update(){
		if(!derribado && transform.position.y < -10){
			derribado = true;
			MS.boloDerribado();
		}
	}

	public void reset(){
		transform.position = inicio;
		rigidbody.velocity = Vector3.zero;
		derribado = false;
	}
}
