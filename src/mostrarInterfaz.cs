using UnityEngine;

public class mostrarInterfaz : MonoBehaviour {

	// 1.5 s by default, so a notice is gone before the next turn starts at 1.6 s.
	public void ocultarInterfaz(){
		ocultarInterfaz(1.5f);
	}

	public void ocultarInterfaz(float segundos){
		CancelInvoke("ocultar");
		Invoke("ocultar", segundos);
	}

	void ocultar(){
		gameObject.SetActive(false);
	}
}
