using UnityEngine;

public class marcadorScript : MonoBehaviour {

	// One ball: 10 is a strike, 11 MasterScript's sign for a spare, -1 the box after a strike.
	public void setPuntos(int puntos){
		string texto = puntos.ToString();
		if(puntos == 10){
			texto = "X";
		}else if(puntos == 11){
			texto = "/";
		}else if(puntos == -1){
			texto = "";
		}
		GetComponent<UILabel>().text = texto;
	}

	// A frame's score or the total.
	public void setPuntosParcial(int puntos){
		GetComponent<UILabel>().text = puntos.ToString();
	}

	public void reset(){
		GetComponent<UILabel>().text = "";
	}
}
