/*
 * Runs a bowling game in Unity, from menu choices through turns, scoring and the end-of-game
 * screens. Menu buttons reach boton, which sets the options, loads a lane prefab and starts a
 * game; each turn loads the current player's ball, and Update waits until it drops below the lane
 * before nuevaTirada records the pins that boloDerribado counted. Each player's score is a flat
 * list with two slots per frame, a -1 after a strike in frames 1–9 and up to three slots in frame
 * 10; rellenarMarcador draws frame values from that list and calcularPuntos totals it. In
 * single-player games a CPU plays as player 2 and throws through simularTirada, aiming by
 * difficulty. Championship mode steps through rounds in goChamp and moves on only when player 1
 * beats the CPU in finClasificacion, which also reports scores through the Google Play wrappers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AdmobInternalNamespace;

/// <summary>
/// One MonoBehaviour holds the menu, turn, scoring and audio state; its public entry points are
/// boton, bola_seleccionada, boloDerribado, NuevoJuego and finClasificacion.
/// </summary>
public class MasterScript : MonoBehaviour {

	public GameObject menu,game;
	public GameObject game3d;
	public GameObject menu2d;
	public GameObject camara;
	public AudioClip audioBolo1;
	public AudioClip audioBolo2;
	public AudioClip audioBolo10;
	public AudioClip audioBolaRodando;
	public AudioClip audioBolaPared;
	public AudioClip audioMenuMusic;
	public AudioClip audioGameMusic;
	public AudioClip audioClick;
	public AudioSource sourceMusicGame;
	public AudioSource sourceMusicMenu;
	private AudioSource sourceBolos;
	public GameObject interfazPlayer;
	public GameObject interfazStrike;
	public GameObject interfazSpare;
	public GameObject interfazFail;
	public GameObject interfazPausa;
	public GameObject interfazChamp;
	public GameObject interfazDerrota;
	public GameObject marcador;
	public GameObject UI_final;
	/// <summary>
	/// End-of-game score panels, one per player; rellenarMarcadorDe keeps exactly one of them
	/// active while that player's values are written.
	/// </summary>
	public GameObject m1;
	public GameObject m2;
	public GameObject m3;
	public GameObject m4;
	public GameObject MenuSelPista;
	public GameObject MenuPrinc;
	public GameObject bgMenu;
	public GameObject Cvibration;
	public GameObject tableroPuntos;
	public GameObject botonPause;
	private UICheckbox checkbox;

	public GameObject rival1;
	public GameObject rival2;
	public GameObject rival3;
	public GameObject rival4;
	public GameObject rival5;
	public GameObject rivales;

	public GameObject MenuSelBola;
	public GameObject MenuSelBolaVolver;
	public GameObject MenuSelGameMode;
	public GameObject puntuaciones;
	
	/// <summary>
	/// Created in Start with ids 1 to 4; nuevoTurno picks one by _turno % totalJugadores, and j2 is
	/// the CPU whenever _cpu is set.
	/// </summary>
	private Jugador j1;
	private Jugador j2;
	private Jugador j3;
	private Jugador j4;
	
	private bool fin;
	
	//Opciones de la partida
	public bool pausa=true;
	/// <summary>
	/// _cpu and totalJugadores are recomputed in NuevoJuego from _numJugadores and _modoJuego, so
	/// values set before that are overwritten.
	/// </summary>
	public bool _cpu;
	public int _numJugadores =1;
	/// <summary>
	/// 1 starts turns directly, 2 runs the championship through goChamp, and any other value falls
	/// back to ordinary turns in NuevoJuego.
	/// </summary>
	public int _modoJuego;
	/// <summary>
	/// Read only by simularTirada; the menu sets 1, 3 or 5, while championship rounds set 1 through
	/// 5.
	/// </summary>
	public int _dificultad=1;
	/// <summary>
	/// Selects the lane prefab in cargarJuego and is also the first digit of the ball prefab path
	/// in cargarBola.
	/// </summary>
	public int _pista =1 ;
	public bool vibration = true; 
	private bool selBola;
	
	public GameObject escenario;
	public GameObject pelota;
	/// <summary>
	/// Pins knocked down since the last reset, raised by boloDerribado and zeroed at the start of
	/// each turn and after a first ball.
	/// </summary>
	private int bolos;
	/// <summary>
	/// 0 while waiting for a first ball and 1 for a second ball; nuevoTurno sets it back to 0.
	/// </summary>
	private int faseInterna;
	/// <summary>
	/// Counts player changes, not frames; a player who earns extra balls in frame 10 bowls again
	/// without it moving.
	/// </summary>
	public int _turno;
	public int totalJugadores;
	/// <summary>
	/// Allows Update to register a throw; it is cleared as soon as a throw is taken and set again
	/// when the next ball is ready.
	/// </summary>
	private bool esperarLanzamiento;
	public Jugador jugadorJugando;
	
	/// <summary>
	/// 1 to 5 are the championship rounds, and 6 is the champion screen reached after winning round
	/// 5.
	/// </summary>
	private int rondaChamp =1;
	
	[HideInInspector]
	public static GoogleMobileAdBanner instance;
	
	// Use this for initialization
	void Start () {
		// Connection events from the Google Play wrapper are routed to the two handlers below and
		// removed again in OnDestroy.
		SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_connected", new UnionAssets.FLE.EventHandlerFunction(OnPlayerConnected));
		SA_Singleton<GooglePlayConnection>.instance.addEventListener("player_disconnected", new UnionAssets.FLE.EventHandlerFunction(OnPlayerDisconnected));
 
		//Initialize state
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			OnPlayerConnected(); 
		}

		
		//Configuramos el audio
		sourceMusicMenu = gameObject.AddComponent<AudioSource>();
		sourceMusicMenu.clip = audioMenuMusic;
		sourceMusicMenu.loop = true;
		sourceMusicMenu.Play();
		
		sourceMusicGame = gameObject.AddComponent<AudioSource>();
		sourceMusicGame.clip = audioGameMusic;
		sourceMusicGame.loop = true;
		sourceMusicGame.Stop();
		sourceMusicGame.volume = 0.1f;

		
		sourceBolos = gameObject.AddComponent<AudioSource>();

		//Configuramos los jugadores.
		j1 = new Jugador(1);
		j2 = new Jugador(2);
		j3 = new Jugador(3);
		j4 = new Jugador(4);
		// Holds a placeholder with id 0 until the first nuevoTurno assigns the real player.
		jugadorJugando = new Jugador(0);
		
		checkbox = Cvibration.GetComponent<UICheckbox>();
		
	}
	
	void Update(){
		// Copied from the checkbox every frame, so a value written to the public field elsewhere
		// lasts only until the next Update.
		vibration = checkbox.isChecked;
		
		if(esperarLanzamiento && !fin && pelota != null){    // en la espera de lanzar + no final+ q exista la bola

			// A ball below y -12 has left the lane, so the throw is over; the flag is cleared
			// first so the same fall is counted once.
			if(pelota.transform.position.y < -12){
				esperarLanzamiento = false;
				// faseInterna is passed as the out argument, so any change nuevaTirada makes to
				// fInterna lands directly in the field.
				nuevaTirada ( jugadorJugando , out faseInterna);
			}

		}

		if(Input.GetKeyDown(KeyCode.Escape) && game3d.activeInHierarchy == true){
		}
	}
	
	/// <summary>
	/// Dispatches on the button's text label; strings that match no case still reach the click
	/// sound at the end.
	/// </summary>
	public void boton(string s){
		switch(s){
		case "boton_fin":
			finClasificacion();
			break;
		case "Un jugador":
			Debug.Log ("Numero de jugadores asignado 1");
			_numJugadores = 1;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "Dos jugadores":
			Debug.Log ("Numero de jugadores asignado 2");
			_numJugadores = 2;
			_cpu = false;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "Tres jugadores":
			Debug.Log ("Numero de jugadores asignado 3");
			_numJugadores = 3;
			_cpu = false;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "Cuatro jugadores":
			Debug.Log ("Numero de jugadores asignado 4");
			_numJugadores = 4;
			_cpu = false;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		// The lane is built now, and NuevoJuego follows 0.1 s later through Invoke; the time scale
		// is restored first because Invoke runs on scaled time and would wait forever at 0.
		case "avanzar_play": //Seleccion de ruta
			imprimirOpcionesPartida();
			cargarJuego();
			UnityEngine.Time.timeScale = 1f;
			Invoke ("NuevoJuego",0.1f);
			sourceMusicMenu.Stop();
			sourceMusicGame.Play();
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "QuickGame":
			_modoJuego = 1;
			_numJugadores =1 ;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "Championship":
			// Starting a championship resets the round and difficulty, and clearing selBola makes
			// goChamp show round 1's intro before ball selection.
			selBola =false;
			_modoJuego = 2;
			rondaChamp = 1;
			_dificultad = 1;
			_numJugadores =1;
			StartCoroutine ("goChamp");
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "multiplayer":
			_modoJuego = 1;
			_cpu = false;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "boton_pause":
			// Stopping scaled time also stalls pending Invoke calls and the waits in goChamp until
			// "resume", or until "retry" or "back_to_menu" cancels the next turn and the CPU's throw.
			UnityEngine.Time.timeScale = 0f;
			Debug.Log ("Boton pause");
			pausa = true;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "back_to_menu":
			MenuSelBola.SetActive(false);
			interfazDerrota.SetActive(false);
			audio.Stop();
			// Pending turns and CPU throws are cancelled so they cannot run against the ball and
			// lane that are destroyed just below.
			CancelInvoke("nuevoTurno");
			CancelInvoke("simularTirada");
			UnityEngine.Time.timeScale = 1f;
			sourceMusicGame.Stop();
			sourceMusicMenu.Play();
			// Destroy takes effect at the end of the frame; until then the ball is parked far
			// above the lane, where the y < -12 test in Update cannot fire.
			pelota.transform.position = new Vector3(500f,500f,500f);
			Destroy(pelota);
			Destroy(escenario);
			bgMenu.GetComponent<UISprite>().spriteName ="fondo-final";
			interfazPausa.SetActive(false);
			pausa = false;
			MenuSelPista.SetActive(false);
			MenuPrinc.SetActive(true);
			game3d.SetActive(false);
			marcador.SetActive(true);	
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "retry":
			puntuaciones.SetActive(false);
			marcador.SetActive(true);
			interfazDerrota.SetActive(false);
			audio.Stop();
			CancelInvoke("nuevoTurno");
			CancelInvoke("simularTirada");
			UnityEngine.Time.timeScale = 1f;
			// In championship mode the lane and ball are removed, so NuevoJuego's goChamp replays
			// the current round's intro and ball selection; in other modes the lane stays and
			// nuevoTurno replaces the ball.
			if(_modoJuego == 2){
				Destroy (escenario);
				Destroy (pelota);
			}
			
			NuevoJuego();
			interfazPausa.SetActive(false);
			pausa = false;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "pista1":
		case "pista2":
		case "pista3":
			// The digit after the five-letter prefix becomes the lane number, for example "pista3"
			// gives 3.
			_pista = int.Parse(s.Substring(5));
			break;
		case "resume":
			UnityEngine.Time.timeScale = 1f;
			pausa = false;
			break;
		case "Amateur":
			_dificultad =1 ;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "Professional":
			_dificultad =3 ;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "Legend":
			_dificultad =5;
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "g1":
			Application.OpenURL("https://play.google.com/store/apps/details?id=net.mitato.boxingstreetfighter");
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "g2":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mitato.superherofighter2");
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "g3":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.mitato.superherofighter");
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "g4":
			Application.OpenURL("https://play.google.com/store/apps/details?id=net.mitato.trialracing2014&hl=es");
			Singletone<AdManager>.instance.mostrar_interstitial();
			break;
		case "boton_moreGames":
		case "boton_settings" :
			Singletone<AdManager>.instance.mostrar_interstitial();
			Debug.Log("this");
			break;
		case "QuickgameStats":
			Singletone<AdManager>.instance.mostrar_interstitial();
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();
			Debug.Log("mostrando quick game stats");
			break;
		case "r1":
			Singletone<AdManager>.instance.mostrar_interstitial();
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();
			break;
		case  "r2":
			Singletone<AdManager>.instance.mostrar_interstitial();
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();
			break;
		case "r3":
			Singletone<AdManager>.instance.mostrar_interstitial();
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();
			break;
		case "r4":
			Singletone<AdManager>.instance.mostrar_interstitial();
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();
			break;
		case "r5":
			Singletone<AdManager>.instance.mostrar_interstitial();
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();
			break;
		case"achievements":
			Singletone<AdManager>.instance.mostrar_interstitial();
			SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
			break;
		}
		// Plays for every call, including calls made from finClasificacion through
		// boton("back_to_menu").
		audio.PlayOneShot(audioClick,2f);
	}
	
	private void cargarJuego(){
		Destroy(escenario);
		marcador.SetActive(true);
		// Values other than 1 to 3 load the classic lane.
		switch(_pista){
		case 1:
			escenario = (GameObject)Instantiate(Resources.Load("Prefabs/pistaClasica"));
			break;
		case 2:
			escenario = (GameObject)Instantiate(Resources.Load("Prefabs/pistaLunar"));
			break;
		case 3:
			escenario = (GameObject)Instantiate(Resources.Load("Prefabs/pistaFuturista"));
			break;
		default:
			escenario = (GameObject)Instantiate(Resources.Load("Prefabs/pistaClasica"));
			break;
		}
	}
	
	private void cargarBola(Jugador jug){
		Destroy(pelota);
		// The path is the lane number followed by the player's ball choice, for example _pista 2
		// and bola 3 give "Prefabs/bola23"; reset runs after the assignment because it works on
		// the new ball.
		pelota = (GameObject) Instantiate(Resources.Load("Prefabs/bola" + _pista + jug.bola));
		reset();
		camara.GetComponent<MainCameraScript>().asignarBola(pelota);
	}
	
	/// <summary>
	/// Fills the scoreboard objects found by name, so only the active copy receives values; at the
	/// end of the game this is why rellenarMarcadorDe hides all panels except one.
	/// </summary>
	private void rellenarMarcador(Jugador jug){
		reset_marcador();
		if(_cpu && jug.id == 2){
			GameObject.Find("IndicadorJugador").GetComponent<UILabel>().text = "cpu";
		}else{
			GameObject.Find("IndicadorJugador").GetComponent<UILabel>().text = "p" + jug.id;
		}
		List<int> p = jug.marcador;
		int longitud = p.Count;
		int k = 0;
		int lanzamiento = 0;
		
		//Marcadores de arriba
		for(int i = 1;i < 11 ; i++){ //Cuadro
			for(int j = 1 ; j < 3 ; j++){ // Sub cuadro
				// Maps frame i and box j to the list index, for example frame 3, second box gives
				// k = 5.
				k = (i-1)*2 + (j-1);
				if(k < longitud){
					// A pair summing to 10 is sent as 11 rather than the second count. A strike
					// pair is 10 + -1 = 9, and frame 10's strike then 0 is not a spare either.
					if(j == 2 && p[k-1] != 10 && p[k] + p[k-1] == 10){
						GameObject.Find ("marc" + i.ToString()+j.ToString()).GetComponent<marcadorScript>().setPuntos(11);
					}else{
						Debug.Log ("Asignamos puntos");
						GameObject.Find ("marc" + i.ToString()+j.ToString()).GetComponent<marcadorScript>().setPuntos (p[k]);
					}
					// The third ball of frame 10 exists only when the list holds 21 entries, and
					// it goes to its own box.
					if( k == 19 && longitud == 21){
						GameObject.Find ("marc103").GetComponent<marcadorScript>().setPuntos(p[20]);
					}
				}
				

				//Calculo de los puntos parciales
				//Usaremos la variable lanzamiento para calcular el total de puntos como se hace en el bowling, sumando dos lanzamientos a cada tirada +1, +2, etcétera.
				// k tendra como valor la siguiente tirada a mostrar
				lanzamiento = 0;
				// k2 is the index of the frame's first ball, so both boxes of a frame compute the
				// same value; the value is that frame's own score, not a running total.
				int k2 = k; //Copiamos el valor de k2 para poder manipularlo.
				
				if(j == 2){
					k2--;
				}
				// Frame 10 has no placeholder, so bonus balls are the next slots in the list:
				// 10,10,10 gives 30, 6,4,8 gives 18 and 6,3 gives 9.
				if(i == 10){//Si es la decima tirada tenemos que tener cuidado con los strikes y los spare, pues podemos incrementar el número de lanzamientos.
					//El cálculo de los puntos en la decima tirada es diferente al resto de tiradas.
					if(k2 < p.Count)
						lanzamiento += p[k2];
					
					k2++;
					if(k2 < p.Count){//Las tiradas extra al ultimo turno son abordadas de forma diferente a las demas
						
						if(lanzamiento == 10){//Si hemos tirado un strike o un spare
							//Sacamos la siguiente tirada
							lanzamiento += p[k2];
							k2++;
							if(k2 < p.Count){//El strike indica que hay que lanzar la tercera
								lanzamiento += p[k2];
							}
						}else{//Si no tenemos la sumo
							lanzamiento += p[k2];							
							k2++;
							// After an open first ball, the third slot counts only when the first
							// two make a spare.
							if(k2 < p.Count && p[k2-1] + p[k2-2] == 10){
								lanzamiento += p[k2];
							}
						}
					}
 
				}else{
					if(k2 < p.Count)
						lanzamiento += p[k2];
					
					k2++;
					if(k2 < p.Count){
						// On a strike, the extra k2++ jumps over the -1 placeholder to the next
						// frame's first ball. If that ball is also a strike, two more steps skip
						// its placeholder to reach the frame after; one step in frame 10, which has
						// none. Example: 10,-1,10,-1,7,2 gives frame 1 = 27. Bonus balls not yet
						// thrown are left out until they exist.
						if(lanzamiento == 10){//Si hemos tirado un strike o un spare
							//Sacamos la siguiente tirada
							k2++;
							if(k2 < p.Count){
								lanzamiento += p[k2];
								if(p[k2] == 10){//Si la siguiente tirada es tambien un strike tenemos que lanzar de nuevo
									k2++;
									if(k2 != 19){
										k2++;
									}
									if(k2 < p.Count){
										lanzamiento += p[k2];
									}
								}else{
									k2++;
									if(k2 < p.Count){
										lanzamiento += p[k2];
									}
								}
							}
						}else{//Si no tenemos la sumo
							// An open frame or spare in frames 1–9: 7,3 followed by 5 gives 15,
							// while 7,2 stops at 9.
							lanzamiento += p[k2];		
							k2++;
							if(lanzamiento == 10){
								if(k2 < p.Count){
									lanzamiento += p[k2];
								}
							}else{//Aqui no habria que hacer nada mas
								
							}
						}
					}


				}
				// Written once per box, so each frame's value is written twice with the same
				// number.
				GameObject.Find ("marc" + i.ToString() + "t").GetComponent<marcadorScript>().setPuntosParcial(lanzamiento);
			}
		}
		//Puntos Totales (parte derecha del marcador)
		GameObject.Find ("marcTotal").GetComponent<marcadorScript>().setPuntosParcial(calcularPuntos(p));
		
	}
	
	public void NuevoJuego(){
		// NuevoJuego also runs on retry and between championship rounds, so every per-game field
		// is reset here.
		_turno = 0;
		fin = false;
		limpiarPuntuaciones();
		UnityEngine.Time.timeScale = 1f;
		esperarLanzamiento = false;
		fin = false;
			
		// A single player outside mode 3 always gets the CPU as player 2, which makes
		// totalJugadores 2.
		if(_numJugadores == 1 && _modoJuego != 3){
			_cpu = true;
			totalJugadores = 2;
		}else{
			totalJugadores = _numJugadores;
			_cpu = false;
		}

		if(_modoJuego == 3){ //Tienda
			// Mode 3 switches the scoreboard frame to its "m" variant, and all other modes use
			// "s".
			GameObject.Find("Sprite - marcador").GetComponent<CuadroMarcadorScript>().cambiar_cuadro("m");
		}else{
			GameObject.Find("Sprite - marcador").GetComponent<CuadroMarcadorScript>().cambiar_cuadro("s");
		}
		
		//Iniciamos el juego
		switch(_modoJuego){
		case 1:
			nuevoTurno();
			break;
		case 2:
			StartCoroutine("goChamp");
			break;
		default:
			Debug.Log ("Modo de juego invalido. Cargada partida normal.");
			nuevoTurno();
			break;
		}
	}
	
	/// <summary>
	/// Each round runs in two calls: with selBola false it shows the rival for 2.5 s, sets lane and
	/// difficulty and opens ball selection; the next call, through NuevoJuego after avanzar_play,
	/// sees selBola true and starts the first turn.
	/// </summary>
	IEnumerator goChamp(){
		
		// Rounds use lane and difficulty pairs (1,1), (2,2), (3,3), (1,4) and (1,5).
		switch(rondaChamp){
		case 1:
			if(selBola){
				nuevoTurno();
				selBola = false;
			}else{
				rivales.SetActive(true);
				tableroPuntos.SetActive(false);
				botonPause.SetActive(false);
				marcador.SetActive(true);
				rival1.SetActive(true);
				game3d.SetActive(true);
				menu2d.SetActive(false);
				rival1.GetComponent<mostrarInterfaz>().ocultarInterfaz(2.5f);
				_pista = 1;
				_dificultad = 1;
				yield return new WaitForSeconds(2.5f);
				tableroPuntos.SetActive(true);
				botonPause.SetActive(true);
				game3d.SetActive(false);
				menu2d.SetActive(true);
				MenuSelBola.SetActive(true);
				MenuSelBolaVolver.SetActive(false);	
				MenuSelGameMode.SetActive(false);
				selBola = true;
			}
			break;
		case 2:
			if(selBola){
				nuevoTurno();
				selBola = false;
			}else{
				tableroPuntos.SetActive(false);
				botonPause.SetActive(false);
				rival2.SetActive(true);
				game3d.SetActive(true);
				menu2d.SetActive(false);
				rival2.GetComponent<mostrarInterfaz>().ocultarInterfaz(2.5f);
				_pista = 2;
				_dificultad = 2;
				yield return new WaitForSeconds(2.5f);
				tableroPuntos.SetActive(true);
				botonPause.SetActive(true);
				game3d.SetActive(false);
				menu2d.SetActive(true);
				MenuSelBola.SetActive(true);
				MenuSelBolaVolver.SetActive(false);	
				MenuSelGameMode.SetActive(false);
				selBola = true;
			}
			break;
		case 3:
			if(selBola){
				nuevoTurno();
				selBola = false;
			}else{
				tableroPuntos.SetActive(false);
				botonPause.SetActive(false);
				rival3.SetActive(true);
				game3d.SetActive(true);
				menu2d.SetActive(false);
				rival3.GetComponent<mostrarInterfaz>().ocultarInterfaz(2.5f);
				_pista = 3;
				_dificultad = 3;
				yield return new WaitForSeconds(2.5f);
				tableroPuntos.SetActive(true);
				botonPause.SetActive(true);
				game3d.SetActive(false);
				menu2d.SetActive(true);
				MenuSelBola.SetActive(true);
				MenuSelBolaVolver.SetActive(false);	
				MenuSelGameMode.SetActive(false);
				selBola = true;
			}
			break;
		case 4:
			if(selBola){
				nuevoTurno();
				selBola = false;
			}else{
				tableroPuntos.SetActive(false);
				botonPause.SetActive(false);
				rival4.SetActive(true);
				game3d.SetActive(true);
				menu2d.SetActive(false);
				rival4.GetComponent<mostrarInterfaz>().ocultarInterfaz(2.5f);
				_pista = 1;
				_dificultad = 4;
				yield return new WaitForSeconds(2.5f);
				tableroPuntos.SetActive(true);
				botonPause.SetActive(true);
				game3d.SetActive(false);
				menu2d.SetActive(true);
				MenuSelBola.SetActive(true);
				MenuSelBolaVolver.SetActive(false);	
				MenuSelGameMode.SetActive(false);
				selBola = true;
			}
			break;
		case 5:
			if(selBola){
				nuevoTurno();
				selBola = false;
			}else{
				tableroPuntos.SetActive(false);
				botonPause.SetActive(false);
				rival5.SetActive(true);
				game3d.SetActive(true);
				menu2d.SetActive(false);
				rival5.GetComponent<mostrarInterfaz>().ocultarInterfaz(2.5f);
				_pista = 1;
				_dificultad = 5;
				yield return new WaitForSeconds(2.5f);
				tableroPuntos.SetActive(true);
				botonPause.SetActive(true);
				game3d.SetActive(false);
				menu2d.SetActive(true);
				MenuSelBola.SetActive(true);
				MenuSelBolaVolver.SetActive(false);	
				MenuSelGameMode.SetActive(false);
				selBola = true;
			}
			break;
		// Reached after winning round 5: it shows the champion screen and returns to the main menu
		// without starting a game.
		case 6:
			_dificultad = 1;
			tableroPuntos.SetActive(false);
			botonPause.SetActive(false);
			interfazChamp.SetActive(true);
			game3d.SetActive(true);
			menu2d.SetActive(false);
			interfazChamp.GetComponent<mostrarInterfaz>().ocultarInterfaz(2.5f);
			_pista = 1;
			_dificultad = 1;
			yield return new WaitForSeconds(2.5f);
			tableroPuntos.SetActive(true);
			botonPause.SetActive(true);
			game3d.SetActive(false);
			menu2d.SetActive(true);
			MenuPrinc.SetActive(true);
			MenuSelBolaVolver.SetActive(false);	
			MenuSelGameMode.SetActive(false);
			MenuSelBola.SetActive(false);
			break;
		}
	}
	
	/// <summary>
	/// All four lists are cleared even when fewer players take part, so unused players score 0 in
	/// setGanador.
	/// </summary>
	private void limpiarPuntuaciones(){
		j1.marcador.Clear();
		j2.marcador.Clear();
		j3.marcador.Clear();
		j4.marcador.Clear();
	}
	
	/// <summary>
	/// Starts one player's visit to the lane, either a full frame or the extra balls of frame 10.
	/// </summary>
	private void nuevoTurno(){
		Debug.Log ("Nuevo turno: " + _turno);
		bolos = 0;
		faseInterna = 0;
		pausa =  false;
		interfazPlayer.SetActive(true);
		// Pins are reset 0.1 s later through Invoke instead of at once.
		Invoke ("reset_bolos" , .1f);
		switch(_turno % totalJugadores ){
		case 0:
			cargarBola(j1);
			rellenarMarcador(j1);
			GameObject.Find ("Interfaz_player").GetComponent<UILabel>().text = "player 1";
			jugadorJugando = j1;
			break;
		case 1:
			cargarBola(j2);
			rellenarMarcador(j2);
			// Uses _numJugadores instead of _cpu, so the CPU throws only in single-player games;
			// its throw starts 0.4 s after the ball loads.
			if(_numJugadores == 1){
				GameObject.Find ("Interfaz_player").GetComponent<UILabel>().text = "cpu";
				Invoke ("simularTirada",0.4f);
			}else{
				GameObject.Find ("Interfaz_player").GetComponent<UILabel>().text = "player 2";
			}
			jugadorJugando = j2;
			break;
		case 2:
			cargarBola(j3);
			rellenarMarcador(j3);
			GameObject.Find ("Interfaz_player").GetComponent<UILabel>().text = "player 3";
			jugadorJugando = j3;
			break;
		case 3:
			cargarBola(j4);
			rellenarMarcador(j4);
			GameObject.Find ("Interfaz_player").GetComponent<UILabel>().text = "player 4";
			jugadorJugando = j4;
			break;
		default:
			Debug.Log ("Error en la funcion nuevoTurno, turno invalido. Valor: " + _turno);
			break;
		}
		
		interfazPlayer.GetComponent<mostrarInterfaz>().ocultarInterfaz();
		// Arms Update to wait for this ball, with pins, ball and scoreboard already set.
		esperarLanzamiento = true;
		
	}
	
	// Lanzamiento cpu
	private void simularTirada(){
		float x;
		int dir = dirBolosRestante();
		switch(_dificultad){
		case 1:
			x = UnityEngine.Random.Range(-1000,1000);
			pelota.rigidbody.AddForce(x/1000,0,UnityEngine.Random.Range(30,37),ForceMode.Impulse);
			break;
		case 2:
			x = UnityEngine.Random.Range(-750,750);
			pelota.rigidbody.AddForce(x/1000,0,UnityEngine.Random.Range(30,37),ForceMode.Impulse);
			break;
		case 3:
			// From difficulty 3, the throw leans toward the side that dirBolosRestante reports,
			// with a spread that narrows at higher levels.
			switch(dir){
			case 1 :
				x = UnityEngine.Random.Range(0,500);
				break;
			case  -1:
				x = UnityEngine.Random.Range(-500,0);
				break;
			default:
				x = UnityEngine.Random.Range(-500,500);
				break;
			}
			pelota.rigidbody.AddForce(x/1000,0,UnityEngine.Random.Range(30,37),ForceMode.Impulse);
			break;

		case 4:
			switch(dir){
			case 1 :
				x = UnityEngine.Random.Range(0,250);
				break;
			case  -1:
				x = UnityEngine.Random.Range(-250,0);
				break;
			default:
				x = UnityEngine.Random.Range(-250,250);
				break;
			}
			pelota.rigidbody.AddForce(x/1000,0,UnityEngine.Random.Range(30,37),ForceMode.Impulse);
			break;
		case 5:
			switch(dir){
			case 1 :
				x = UnityEngine.Random.Range(250,450);
				break;
			case  -1:
				x = UnityEngine.Random.Range(-450,-250);
				break;
			default:
				// With no side reported, x is -50 to 49 plus 100, which gives 50 to 149.
				x = UnityEngine.Random.Range(-50,50);
				x = x + 100;
				break;
			}
			pelota.rigidbody.AddForce(x/1000,0,UnityEngine.Random.Range(30,37),ForceMode.Impulse);
			break;
		default:
			x = UnityEngine.Random.Range(-1000,1000);
			pelota.rigidbody.AddForce(x/1000,0,UnityEngine.Random.Range(30,37),ForceMode.Impulse);
			break;
		}
		// The rolling clip loops on the component's own source until something stops it, for
		// example boton's audio.Stop.
		audio.clip = audioBolaRodando;
		audio.loop = true;
		audio.Play();
	}
	
	/// <summary>
	/// Counts standing pins, meaning objects named "bolo" above y -10, and returns 1 or -1 for the
	/// side of whichever such pin is visited last; pins at exactly x = 0 count toward neither.
	/// </summary>
	private int dirBolosRestante(){
		int dir =0;
		int bolosRes = 0;
		foreach(GameObject bolo in GameObject.FindGameObjectsWithTag("Bolos")){
			if(bolo.name == "bolo"){
				if(bolo.transform.position.x > 0){
					if(bolo.transform.position.y > -10){
						dir =1;
						bolosRes++;
					}
				}
				if(bolo.transform.position.x < 0){
					if(bolo.transform.position.y > -10){
						dir = -1;
						bolosRes++;
					}
				}
			}
		}
		Debug.Log ("Numbolos: " + bolosRes);
		// With all ten standing, the throw aims at the middle: 0 sends difficulties 3 and 4 to
		// their symmetric range.
		if(bolosRes == 10){
			dir = 0;
		}
		Debug.Log ("Direccion" + dir);
		return dir;
	}
	
	/// <summary>
	/// Only objects tagged "Bolos" and named "bolo" are reset.
	/// </summary>
	private void reset_bolos(){
		foreach(GameObject bolo in GameObject.FindGameObjectsWithTag("Bolos")){
			if(bolo.name == "bolo"){
				bolo.GetComponent<BoloScript>().reset();
			}
		}
	}
	
	private void reset_marcador(){
		foreach(GameObject bolo in GameObject.FindGameObjectsWithTag("marcador")){
			if(bolo.name.Contains("marc")){
				bolo.GetComponent<marcadorScript>().reset();
			}
		}
	}
	
	/// <summary>
	/// Records one finished throw: it adds bolos to the list and decides whether the same player
	/// throws again, play passes to the next player, or the game ends.
	/// </summary>
	private void nuevaTirada(Jugador jug, out int fInterna){
		Debug.Log ("entramos en Nueva Tirada");
		pausa = false;
		fInterna = faseInterna;
		switch(fInterna){
		case 0:
			Debug.Log ("Fase interna 0");
			int fase = 1;
			// Phase 1 tells anadirTirada that this is a first ball, so a strike in frames 1–9 also
			// gets its -1 placeholder.
			anadirTirada(bolos,fase,jug);
			rellenarMarcador(jug);
			if(bolos == 10){
				Debug.Log ("Hemos hecho strike.");
				interfazStrike.SetActive(true);
				interfazStrike.GetComponent<mostrarInterfaz>().ocultarInterfaz();
				// Count 19 means a strike on frame 10's first ball and Count 20 a strike on its
				// second; both give the same player another ball without advancing _turno, and
				// nuevoTurno clears the pins and the phase.
				if(jug.marcador.Count == 19){
					Invoke ("nuevoTurno",1.6f);
				}else if(jug.marcador.Count == 20){

					Invoke ("nuevoTurno",1.6f);
				}else if(jug.marcador.Count == 21 && jug.id == totalJugadores){
					Debug.Log ("FIN DE PARTIDA");
					reset();
					finalDePartida();
				}else{
					_turno++;
					Invoke ("nuevoTurno",1.6f);
				}
			}else{			
				if(bolos == 0){
					interfazFail.SetActive(true);
					interfazFail.GetComponent<mostrarInterfaz>().ocultarInterfaz();
				}
				Debug.Log ("Aumentamos la fase interna.");
				fInterna = fInterna +1;
				Debug.Log(fInterna);
				// The ball is reset but the pins are not, and bolos goes back to 0, so the second
				// ball counts only pins still standing; for example 7 then 2 records 7,2.
				reset();
				bolos = 0;
				// Reaching 21 here comes from an open third ball in frame 10, for example 10,10,7.
				if(jug.marcador.Count == 21){
					if(jug.id == totalJugadores){
						Debug.Log ("FIN DE PARTIDA");
						reset();
						finalDePartida();
					}else{
						_turno++;
						Invoke ("nuevoTurno",1.6f);
					}
				}else{
					// Waits for the second ball with the remaining pins; when the CPU is playing
					// it throws 1 s later.
					esperarLanzamiento = true;
					if(_cpu && jug.id == 2){
						Invoke("simularTirada",1f);
					}
				}
			}
			break;
		case 1:
			Debug.Log ("Fase interna 1");
			// Phase 2 is a second ball, which never adds a placeholder.
			fase = 2;
			anadirTirada(bolos,fase,jug);
			rellenarMarcador(jug);
			if(jug.LastIsSpare()){
				interfazSpare.SetActive(true);
				interfazSpare.GetComponent<mostrarInterfaz>().ocultarInterfaz();
			}else if(bolos == 0){
				interfazFail.SetActive(true);
				interfazFail.GetComponent<mostrarInterfaz>().ocultarInterfaz();
			}
			// At 20 or more entries the player is in frame 10; a spare at Count 20 earns a third
			// ball, while an open frame at 20, or any second ball reaching 21 (for example
			// 10,7,2), ends the player's game.
			if(jug.marcador.Count >= 20){
				if(jug.marcador.Count == 20){
					if(jug.LastIsSpare()){
						Invoke ("nuevoTurno",1.6f);
					}else{
						if(jug.id == totalJugadores){
							Debug.Log ("FIN DE PARTIDA");
							reset();
							finalDePartida();
						}else{
							_turno++;
							Invoke ("nuevoTurno",1.6f);
						}
						
					}
				}else{
					if(jug.id == totalJugadores){
						Debug.Log ("FIN DE PARTIDA");
						reset();
						finalDePartida();
					}else{
						_turno++;
						Invoke ("nuevoTurno",1.6f);
					}
				}
			}else{
				// In frames 1–9 a second ball always ends the frame, so play passes to the next
				// player.
				_turno++;
				Invoke ("nuevoTurno",1.6f);
			}
			break;
		default:
			Debug.Log ("Error en tirada, faseInterna incorrecta.");
			break;
		}
	}
	
	private void finalDePartida(){
		puntuaciones.SetActive(true);
		// Setting fin stops Update from registering more throws while the end screens fill.
		fin = true;
		marcador.SetActive(false);
		UI_final.SetActive(true);

		StartCoroutine(finalDePartida2());
	}

	
	IEnumerator finalDePartida2(){
		int i = 1;
		
		// Fills one player's panel per pass; two end-of-frame waits let each fill finish before
		// the next player's panel replaces it.
		while(i <= totalJugadores){
			StartCoroutine(rellenarMarcadorDe(i));
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			i++;
		}
		// All used panels are shown together only after every panel has its values.
		activarMarcadores();
		Debug.Log ("Fin");

	}
	
	private void activarMarcadores(){
		Debug.Log ("Activamos los marcadores de final de partida");
		for(int i=1; i <= totalJugadores; i++){
			switch(i){
			case 1:
				m1.SetActive(true);
				break;
			case 2:
				m2.SetActive(true);
				break;
			case 3:
				m3.SetActive(true);
				break;
			case 4:
				m4.SetActive(true);
				break;
			default:
				Debug.Log ("Error al activar marcadores");
				break;
			}
		}
		setGanador();
	}
	
	/// <summary>
	/// A strict maximum is required, so with a tie the "ganador" label is left unchanged.
	/// </summary>
	private void setGanador(){
		int p1 = calcularPuntos(j1.marcador);
		int p2 = calcularPuntos(j2.marcador);
		int p3 = calcularPuntos(j3.marcador);
		int p4 = calcularPuntos(j4.marcador);
		if(p1 > p2 && p1 > p3 && p1 > p4){
			GameObject.Find("ganador").GetComponent<UILabel>().text = "p1 wins";
		}else if(p2 > p1 && p2 > p3 && p2 > p4){
			if(_cpu){
				GameObject.Find("ganador").GetComponent<UILabel>().text = "cpu wins";
			}else{
				GameObject.Find("ganador").GetComponent<UILabel>().text = "p2 wins";
			}
		}else if(p3 > p1 && p3 > p2 && p3 > p4){
			GameObject.Find("ganador").GetComponent<UILabel>().text = "p3 wins";
		}else if(p4 > p1 && p4 > p2 && p4> p3){
			GameObject.Find("ganador").GetComponent<UILabel>().text = "p4 wins";
		}

	}

	/// <summary>
	/// Activates only panel i and waits a frame before filling it, because the name lookups in
	/// rellenarMarcador find active objects only.
	/// </summary>
	IEnumerator rellenarMarcadorDe(int i){
		Debug.Log ("Rellenamos los marcadores de final de partida: " + i);
		switch(i){
		case 1:
			m1.SetActive(true);
			m2.SetActive(false);
			m3.SetActive(false);
			m4.SetActive(false);

			yield return new WaitForEndOfFrame();
			rellenarMarcador(j1);
			break;
		case 2:
			m1.SetActive(false);
			m2.SetActive(true);
			m3.SetActive(false);
			m4.SetActive(false);
			yield return new WaitForEndOfFrame();
			
			rellenarMarcador(j2);
			break;
		case 3:
			m1.SetActive(false);
			m2.SetActive(false);
			m3.SetActive(true);
			m4.SetActive(false);

			yield return null;
			
			rellenarMarcador(j3);
			break;
		case 4:
			m1.SetActive(false);
			m2.SetActive(false);
			m3.SetActive(false);
			m4.SetActive(true);

			yield return null;
			
			rellenarMarcador(j4);
			break;
		default:
			Debug.Log ("Error al rellenar marcador");
			break;
		}
	}
	
	/// <summary>
	/// Needs a current ball; it resets the ball and the camera together.
	/// </summary>
	private void reset(){
		pelota.GetComponent<BallScript>().reset();
		camara.GetComponent<MainCameraScript>().reset();
	}
	
	/// <summary>
	/// Rejects values outside -1 to 10 and phases other than 1 or 2, logging them instead of adding
	/// them.
	/// </summary>
	private void anadirTirada(int tirada, int fase, Jugador jug){
		if(tiradaValida(tirada) && faseValida(fase)){
			jug.marcador.Add(tirada);
			// Count < 19 after the add means the strike sat at index 17 or lower, that is in
			// frames 1–9; frame 10 strikes get no placeholder.
			if(tirada == 10 && fase == 1 && jug.marcador.Count < 19){
				jug.marcador.Add(-1);
			}
		}else{
			Debug.Log ("Error al añadir tirada. Valor: " + tirada);
		}
	}
	
	/// <summary>
	/// Adds each ball once for itself and once more for each earlier frame it serves as a bonus,
	/// using a multiplier: 10,-1,7,2 gives 10 + 7×2 + 2×2 = 28.
	/// </summary>
	private int calcularPuntos(List<int>puntos){
		int total = 0;
		if(puntos.Count <= 21){
			int lanzamiento = 1;//Marca si cobramos el doble en esta tirada
			for(int i = 0; i < puntos.Count; i++){
				if(puntos[i]>=0 && puntos[i] <= 10){
					switch(i){
					case 0:
						lanzamiento = 1;
						break;
					case 1:
						lanzamiento = 1;
						break;
					case 2:
						// Frame 2's first ball is doubled after a strike or a spare in frame 1.
						if(puntos[0] == 10 || puntos[0] + puntos[1] == 10){
							lanzamiento = 2;
						}else{
							lanzamiento = 1;
						}
						break;
					case 3:
						// Frame 2's second ball is doubled only after a frame 1 strike, because a
						// spare bonus covers one ball.
						if(puntos[0] == 10){
							lanzamiento = 2;
						}else{
							lanzamiento = 1;
						}
						break;
					// The second ball of frame 10 is a bonus only for a strike in frame 9.
					case 19:
						if(puntos[16] == 10){
							lanzamiento = 2;
						}else{
							lanzamiento = 1;
						}
						break;
					// The third ball of frame 10 is counted once, with no bonus to earlier frames.
					case 20:
						lanzamiento = 1;
						break;
					default:
						if(i%2 == 0){ //Lanzamiento par
							if(puntos[i-2] == 10){ //Si hemos hecho strike en el lanzamiento anterior
								// After two strikes in a row a first ball counts three times: in
								// 10,-1,10,-1,7 the 7 adds 21.
								if(puntos[i-4] == 10){ //Si el penultimo tambien fue un strike cobramos triple
									lanzamiento = 3;
								}else{//Si solo fue uno lo doblamos
									lanzamiento = 2;
								}
							}else if(puntos[i-1]+puntos[i-2] == 10){//En caso de que la tirada anterior también habiamos hecho un spare, tambien cobramos doble
								lanzamiento = 2;

							}else{
								lanzamiento = 1;
							}
						}else{
							// A second ball looks back three slots to the previous frame's first
							// ball, and doubles only if that ball was a strike.
							if(puntos[i-3] == 10){
									lanzamiento = 2;
							}else{
								lanzamiento = 1;
							}
						}
						break;
					}
					total += puntos[i]*lanzamiento;
					// Jumps past the -1 placeholder after a strike in frames 1–9; index 18 is
					// excluded because frame 10 has no placeholder.
					if(puntos[i] == 10 && i != 18 && i%2 == 0){
						i++;	//En caso de strike no lanzamos segunda bola en lugar normal.
					}
				}else{
					Debug.Log ("Intentando sumar un valor de puntos invalido.");
				}  
			}
			Debug.Log ("Total: " + total);
			return total;
		}else{
			Debug.Log ("Tamaño del array de puntos del jugador invalido. Tamaño: " + puntos.Count);
			return -1;
		}
	}
	
	private bool tiradaValida(int tirada){
		// -1 is accepted so that anadirTirada's strike placeholder passes the same check.
		if(tirada >=-1 && tirada <= 10){
			return true;
		}
		return false;
	}
	
	private bool faseValida(int fase){
		if(fase == 1 || fase == 2){
			return true;
		}
		return false;
	}
	
	private void imprimirOpcionesPartida(){
		Debug.Log ("*** Opciones de la partida: ***");
		Debug.Log ("Numero de jugadores: " + _numJugadores);
		Debug.Log ("Modo de juego: " + _modoJuego);
		Debug.Log ("Dificultad: " + _dificultad);
		Debug.Log ("Pista: " + _pista);
		Debug.Log ("******");
	}

	/// <summary>
	/// Each knocked pin adds one to bolos, vibrates when enabled and plays the single-pin clip.
	/// </summary>
	public void boloDerribado(){
		bolos++;
		if(vibration == true){
			Handheld.Vibrate();
		}
		Debug.Log(string.Empty);
		audio.PlayOneShot(audioBolo1);
		// Only the first pin in a window schedules the crash sound; the flag stays off until
		// activarSonidoBolos runs 2 s after the clip starts.
		if(sonidoBolos == true){
			Invoke ("delaySonidoBolos",0.1f);
			sonidoBolos = false;
			
		}
	}
	
	private bool sonidoBolos = true;
	
	/// <summary>
	/// Chosen 0.1 s after the first pin falls: if more than one pin is down by then, the bigger
	/// clip plays.
	/// </summary>
	private void delaySonidoBolos(){
		if(bolos > 1){
			sourceBolos.clip = audioBolo10;
		}else{
			sourceBolos.clip = audioBolo2;
		}
		sourceBolos.loop = false;	
		sourceBolos.Play();
		Invoke ("activarSonidoBolos", 2f);
	}
	
	private void activarSonidoBolos(){
		sonidoBolos = true;
	}

	/// <summary>
	/// The stored index is added to the ball prefab path when cargarBola next runs for that player.
	/// </summary>
	public void bola_seleccionada(int jug , int bola){
		Debug.Log ("Bola seleccionada: " + jug + " " + bola);
		switch(jug){
		case 1:
			j1.bola = bola;
			break;
		case 2:
			j2. bola = bola;
			break;
		case 3:
			j3. bola = bola;
			break;
		case 4:
			j4. bola = bola;
			break;
		default:
			Debug.Log ("Error al asignar bola.");
			break;
		}

		audio.PlayOneShot(audioClick);

	}
	
	//Cuando termina la clasificacion general
	public void finClasificacion(){ //Cuando ha terminado el partido general							
		Singletone<AdManager>.instance.mostrar_interstitial();
		switch(_modoJuego){
		case 1:
			Debug.Log ("****************************************************");
			// Quick games report only player 1's total and then go back to the menu through boton.
			SA_Singleton<GooglePlayManager>.instance.submitScore("quick_game", calcularPuntos(j1.marcador));///Report score
			Debug.Log ("****************************************************");
			boton("back_to_menu");
			break;
		case 2:
			menu2d.SetActive(false);
			marcador.SetActive(true);
			// Each championship round reports player 1's total to its own leaderboard name.
			switch(rondaChamp){
			case 1:
				SA_Singleton<GooglePlayManager>.instance.submitScore("Championship Round 1", calcularPuntos(j1.marcador));
				break;
			case 2:
				SA_Singleton<GooglePlayManager>.instance.submitScore("Championship Round 2", calcularPuntos(j1.marcador));
				break;
			case 3:
				SA_Singleton<GooglePlayManager>.instance.submitScore("Championship Round 3", calcularPuntos(j1.marcador));
				break;
			case 4:
				SA_Singleton<GooglePlayManager>.instance.submitScore("Championship Semifinals", calcularPuntos(j1.marcador));
				break;
			case 5:
				SA_Singleton<GooglePlayManager>.instance.submitScore("Championship Finals", calcularPuntos(j1.marcador));
				break;
			default:
				Debug.Log ("z");
				break;
				
			}
			// Winning means beating j2, the CPU; a tie counts as a loss.
			if(calcularPuntos(j1.marcador) > calcularPuntos(j2.marcador)){
				switch(rondaChamp){
				case 1:
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById("ACHIEVEMENT_ID_ROUND_1");
					break;
				case 2:
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById("ACHIEVEMENT_ID_ROUND_2");
					break;
				case 3:
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById("ACHIEVEMENT_ID_ROUND_3");
					break;
				case 4:
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById("ACHIEVEMENT_ID_SEMIFINALS");
					break;
				case 5:
					SA_Singleton<GooglePlayManager>.instance.reportAchievementById("ACHIEVEMENT_ID_FINALS");
					break;
				default:
					break;
				}
				// The next round runs through NuevoJuego, whose goChamp call shows the new rival's
				// intro because selBola was cleared when the last round began.
				rondaChamp ++;
				Destroy(escenario);
				Destroy(pelota);
				NuevoJuego();
			}else{
				// On a loss the defeat screen appears, and UI_final is switched on 0.1 s later
				// through Invoke.
				marcador.SetActive(false);
				Invoke("activarInterfazFinal",0.1f);
				interfazDerrota.SetActive(true);//interfaz de la derrota
				puntuaciones.SetActive(false);
				Debug.Log("Has perdido en el modo capeonato");
			}
			break;
		case 3:
			break;
		default:
			Debug.Log ("Error en el modo de juego al terminar la clasificacion");
			break;
		}
	}
	
	private void activarInterfazFinal(){
		UI_final.SetActive(true);
	}
	
	//Google play connect
	private string playerLabel = "Player disconnected";
	private void OnPlayerDisconnected() {
		playerLabel = "Player disconnected";
	}


		
	private void OnPlayerConnected() {

	}
	
	/// <summary>
	/// Disconnects if still connected and removes the two listeners added in Start, but only while
	/// the connection singleton still exists.
	/// </summary>
	private void OnDestroy() {
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
			SA_Singleton<GooglePlayConnection>.instance.disconnect();
		}
		if(!SA_Singleton<GooglePlayConnection>.IsDestroyed) {
			SA_Singleton<GooglePlayConnection>.instance.removeEventListener("player_connected", new UnionAssets.FLE.EventHandlerFunction(OnPlayerConnected));
			SA_Singleton<GooglePlayConnection>.instance.removeEventListener("player_disconnected", new UnionAssets.FLE.EventHandlerFunction(OnPlayerDisconnected));
		}

		if(!SA_Singleton<GooglePlayManager>.IsDestroyed) {

		}
	}
	
	private void Awake() {
		
	}
	
}
