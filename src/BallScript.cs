using UnityEngine;

public class BallScript : MonoBehaviour {

	Vector3 inicio;
	Vector3 pulsacion;
	bool pulsada;
	bool lanzada;
	MasterScript MS;

	void Awake(){
		inicio = transform.position;
	}

	void Start(){
		MS = GameObject.Find("_GameMaster").GetComponent<MasterScript>();
	}

	// Back where it was made, at rest, ready to be thrown again.
	public void reset(){
		transform.position = inicio;
		rigidbody.velocity = Vector3.zero;
		lanzada = false;
		pulsada = false;
	}

	// The human throws with a swipe up the screen, once per reset and only on a human's turn.
	void Update(){
		if(lanzada || MS.pausa || (MS._cpu && MS.jugadorJugando.id == 2)){
			return;
		}
		if(Input.GetMouseButtonDown(0)){
			pulsacion = Input.mousePosition;
			pulsada = true;
		}
		if(Input.GetMouseButtonUp(0) && pulsada){
			pulsada = false;
			Vector3 d = Input.mousePosition - pulsacion;
			if(d.y > 0){
				lanzada = true;
				rigidbody.AddForce(d.x / 100, 0, d.y / 10, ForceMode.Impulse);
			}
		}
	}
}
