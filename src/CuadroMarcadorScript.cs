using UnityEngine;

public class CuadroMarcadorScript : MonoBehaviour {

	// tipo is "m" or "s".
	public void cambiar_cuadro(string tipo){
		GetComponent<UISprite>().spriteName = "marcador-" + tipo;
	}
}
