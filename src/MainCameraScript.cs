using UnityEngine;

public class MainCameraScript : MonoBehaviour {

	Vector3 inicio;
	Vector3 distancia;
	GameObject bola;

	void Awake(){
		inicio = transform.position;
	}

	// Follows the ball down the lane, keeping the offset it has now.
	public void asignarBola(GameObject nueva){
		bola = nueva;
		distancia = transform.position - bola.transform.position;
	}

	public void reset(){
		transform.position = inicio;
	}

	void Update(){
		if(bola != null){
			transform.position = bola.transform.position + distancia;
		}
	}
}
