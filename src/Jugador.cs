using System.Collections.Generic;

public class Jugador {

	public int id;
	// The ball the player chose; the CPU (player 2) never chooses and keeps ball 1.
	public int bola = 1;
	// Pins knocked on each ball, as MasterScript.anadirTirada stores them.
	public List<int> marcador = new List<int>();

	public Jugador(int id){
		this.id = id;
	}

	// The last two balls make 10 and the first of them is not a strike.
	public bool LastIsSpare(){
		int n = marcador.Count;
		return n >= 2 && marcador[n-2] != 10 && marcador[n-2] + marcador[n-1] == 10;
	}
}
