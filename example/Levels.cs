/*
 * Builds each level's objects in code, as a scene file would hold them, and the prefabs that
 * Resources.Load returns. Build makes the age screen for level 0 and the game for any other level.
 * Make parents every object by a name lookup in named, so a parent must be made before its
 * children. Game makes the panels and their buttons from the table, then wires each button's shown
 * and hidden panels in a second pass. Last, it fills MasterScript's public GameObject and
 * AudioClip fields by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host's part that a scene file would hold: the objects of each level and the prefabs.
public static class Levels {

	// Each panel: its name (- when it starts hidden), its parent, then its buttons as
	// name>panel shown/panel hidden (the button's own panel when not given).
	static readonly string[] panels = {
		"menu2d|",
		"background|menu2d",
		"MenuPrinc|menu2d|avanzar>MenuSelGameMode|boton_settings>settings|boton_moreGames>moreGames|BtnLogin|BtnLeaderboards|BtnAchievements"
			+ "|QuickgameStats>MenuPrinc/settings|r1>MenuPrinc/settings|r2>MenuPrinc/settings|r3>MenuPrinc/settings|r4>MenuPrinc/settings|r5>MenuPrinc/settings|achievements>MenuPrinc/settings",
		"-settings|menu2d|volver>MenuPrinc",
		"-moreGames|menu2d|g1>moreGames/settings|g2>moreGames/settings|g3>moreGames/settings|g4>moreGames/settings|volver>MenuPrinc",
		"-MenuSelGameMode|menu2d|QuickGame>dificultad|Championship>Seleccion de bola|multiplayer>jugadores|volver>MenuPrinc",
		"-dificultad|menu2d|Amateur>Menu_selPista|Professional>Menu_selPista|Legend>Menu_selPista|volver>MenuSelGameMode",
		"-jugadores|menu2d|Un jugador>Menu_selPista|Dos jugadores>Menu_selPista|Tres jugadores>Menu_selPista|Cuatro jugadores>Menu_selPista|volver>MenuSelGameMode",
		"-Menu_selPista|menu2d|pista1>Seleccion de bola|pista2>Seleccion de bola|pista3>Seleccion de bola|volver>MenuSelGameMode",
		"-Seleccion de bola|menu2d|volver>Menu_selPista|avanzar_play>Game3d",
		"-Game3d||boton_pause>interfazPausa/boton_pause",
		"tableroPuntos|Game3d",
		"marcador|tableroPuntos",
		"-interfazPausa|Game3d|resume>boton_pause|retry>boton_pause|back_to_menu>boton_pause",
		"-UI_final|Game3d|boton_fin>boton_pause|retry>boton_pause|back_to_menu>boton_pause",
		"puntuaciones|UI_final",
		"m1|puntuaciones", "m2|puntuaciones", "m3|puntuaciones", "m4|puntuaciones",
		"-interfazDerrota|Game3d|retry>boton_pause/UI_final|back_to_menu>boton_pause/UI_final",
		"-rivales|Game3d",
	};

	// Notices that hide themselves, each showing its own name.
	static readonly string[] notices = {
		"Interfaz_player", "interfazStrike", "interfazSpare", "interfazFail", "interfazChamp",
		"rivales/rival1", "rivales/rival2", "rivales/rival3", "rivales/rival4", "rivales/rival5"
	};

	// MasterScript's fields whose object has another name.
	static readonly Dictionary<string, string> aliases = new Dictionary<string, string> {
		{ "game3d", "Game3d" }, { "MenuSelBola", "Seleccion de bola" }, { "MenuSelPista", "Menu_selPista" },
		{ "bgMenu", "background" }, { "interfazPlayer", "Interfaz_player" }, { "botonPause", "boton_pause" }
	};

	/// <summary>
	/// Holds the first object made under each name and is cleared by Build; later objects with the
	/// same name, such as the other volver buttons or the boxes of boards m1 to m4, are made but
	/// not kept.
	/// </summary>
	static Dictionary<string, GameObject> named;

	public static void Build(int level) {
		named = new Dictionary<string, GameObject>();
		if(level == 0){
			AgeScreen();
		}else{
			Game();
		}
	}

	static GameObject Make(string name, string parent, bool active = true) {
		GameObject g = new GameObject(name);
		if(parent != null && parent != ""){
			// A parent name that was not made yet throws KeyNotFoundException, so each table line
			// must come after its parent's line.
			g.transform.parent = named[parent].transform;
		}
		g.SetActive(active);
		if(!named.ContainsKey(name)){
			named[name] = g;
		}
		return g;
	}

	static void AgeScreen() {
		AgeRangeVerification age = Make("AgeRangeVerification", null).AddComponent<AgeRangeVerification>();
		age.togglesPanel = Make("togglesPanel", null);
		age.ageToggleUnderThirteen = Make("ageToggleUnderThirteen", "togglesPanel").AddComponent<Toggle>();
		age.btnStart = Make("btnStart", "togglesPanel").AddComponent<Button>();
		age.panelNotAllowed = Make("panelNotAllowed", null, false);
		age.panelNotAllowed.AddComponent<UILabel>().text = "not allowed";
		age.btnPanelNotAllowed = Make("btnPanelNotAllowed", "panelNotAllowed").AddComponent<Button>();
	}

	static void Game() {
		MasterScript ms = Make("_GameMaster", null).AddComponent<MasterScript>();
		ms.gameObject.AddComponent<AudioSource>();
		GameObject camara = Make("camara", null);
		camara.transform.position = new Vector3(0, 1, -3);
		camara.AddComponent<MainCameraScript>();
		List<KeyValuePair<UIButtonScale, string>> buttons = new List<KeyValuePair<UIButtonScale, string>>();
		foreach(string line in panels){
			string[] p = line.Split('|');
			string panel = p[0].TrimStart('-');
			Make(panel, p[1], !p[0].StartsWith("-"));
			foreach(string b in p.Skip(2)){
				// The added ">" makes s[1] empty for a button with no target: "BtnLogin" gives
				// ["BtnLogin", ""], and "volver>MenuPrinc" gives ["volver", "MenuPrinc", ""].
				string[] s = (b + ">").Split('>');
				UIButtonScale button = Make(s[0], panel).AddComponent<UIButtonScale>();
				button.boton = button.gameObject;
				button.gameObject.AddComponent<UISprite>();
				// In settings, "volver>MenuPrinc" gives "MenuPrinc/settings". Where the hidden
				// panel is given, as in "r1>MenuPrinc/settings", the value is
				// "MenuPrinc/settings/MenuPrinc", and only its first two parts are read.
				buttons.Add(new KeyValuePair<UIButtonScale, string>(button, s[1] == "" ? "" : s[1] + "/" + panel));
			}
		}
		// The ball screen's back button is the only volver whose value starts with Menu_selPista;
		// named holds just the first volver (the one in settings), so this one is kept under its
		// own name.
		named["MenuSelBolaVolver"] = buttons.First(b => b.Key.gameObject.name == "volver" && b.Value.StartsWith("Menu_selPista")).Key.gameObject;
		// This is a second pass because targets such as dificultad come later in the table than
		// the buttons that name them; a target that was never made throws here.
		foreach(KeyValuePair<UIButtonScale, string> b in buttons.Where(b => b.Value != "")){
			string[] s = b.Value.Split('/');
			b.Key.aMostrar = named[s[0]];
			b.Key.aOcultar = named[s[1]];
		}
		named["background"].AddComponent<UISprite>().spriteName = "fondo-final";
		Make("Cvibration", "settings").AddComponent<UICheckbox>();
		foreach(string n in notices){
			string[] p = n.Split('/');
			// "rivales/rival1" goes under rivales as rival1, and a name with no slash goes under
			// Game3d; all of them start hidden.
			GameObject notice = Make(p.Last(), p.Length > 1 ? p[0] : "Game3d", false);
			notice.AddComponent<UILabel>().text = p.Last();
			notice.AddComponent<mostrarInterfaz>();
		}
		Make("ganador", "UI_final").AddComponent<UILabel>();
		named["interfazDerrota"].AddComponent<UILabel>().text = "interfazDerrota";
		Board("marcador");
		Make("Sprite - marcador", "marcador").AddComponent<CuadroMarcadorScript>().gameObject.AddComponent<UISprite>();
		for(int j = 1; j <= 4; j++){
			Board("m" + j);
			for(int b = 1; b <= 3; b++){
				BallProp ball = Make("b" + j + b, "Seleccion de bola").AddComponent<BallProp>();
				ball.jug = j;
				ball.bola = b;
			}
			for(int b = 1; b <= 3; b++){
				BallProp ball = named["b" + j + b].GetComponent<BallProp>();
				// Each choice points at the other two of the same player: b = 1 gives 2 and 3, b =
				// 2 gives 3 and 1, and b = 3 gives 1 and 2. This needs its own loop because bj3
				// does not exist yet when bj1 is made.
				ball.bola1 = named["b" + j + (b % 3 + 1)];
				ball.bola2 = named["b" + j + ((b + 1) % 3 + 1)];
			}
		}
		// Each public field is looked up under its alias or its own name. A GameObject field with
		// no object of that name keeps its value, each AudioClip field gets a new clip named after
		// the field, and fields of other types are left alone.
		foreach(FieldInfo f in typeof(MasterScript).GetFields()){
			string name = aliases.ContainsKey(f.Name) ? aliases[f.Name] : f.Name;
			if(f.FieldType == typeof(GameObject) && named.ContainsKey(name)){
				f.SetValue(ms, named[name]);
			}else if(f.FieldType == typeof(AudioClip)){
				f.SetValue(ms, new AudioClip { name = f.Name });
			}
		}
	}

	// A scoreboard: who plays, a box for each ball, each frame's score and the total.
	static void Board(string parent) {
		Make("IndicadorJugador", parent).AddComponent<UILabel>();
		List<string> boxes = new List<string>();
		for(int i = 1; i <= 10; i++){
			boxes.AddRange(new[] { "marc" + i + "1", "marc" + i + "2", "marc" + i + "t" });
		}
		// The loop gives 30 names, from marc11 to marc10t; inserting at index 29 puts marc103
		// before marc10t as the tenth frame's third ball, and marcTotal makes 32 boxes.
		boxes.Insert(29, "marc103");
		boxes.Add("marcTotal");
		foreach(string box in boxes){
			GameObject g = Make(box, parent);
			g.tag = "marcador";
			g.AddComponent<UILabel>();
			g.AddComponent<marcadorScript>();
		}
	}

	// The three tracks, ten pins each in the usual triangle, and a ball for each track and choice.
	public static void Prefabs() {
		foreach(string track in new[] { "pistaClasica", "pistaLunar", "pistaFuturista" }){
			GameObject root = new GameObject(track);
			for(int row = 0; row < 4; row++){
				for(int i = 0; i <= row; i++){
					GameObject pin = new GameObject("bolo") { tag = "Bolos" };
					pin.transform.parent = root.transform;
					// The rows hold 1, 2, 3 and 4 pins. Row 3 spans x from -0.45 to 0.45, and the
					// rows sit at z 18, 18.26, 18.52 and 18.78, short of the pit at 19.5 in
					// Program.Lane.
					pin.transform.position = new Vector3((i - row / 2f) * 0.3f, 0, 18 + row * 0.26f);
					pin.AddComponent<BoloScript>();
					pin.AddComponent<Rigidbody>();
				}
			}
			// Host.Prefab takes the whole tree out of the scene, so its pins are neither updated
			// nor found until they are instantiated.
			Host.Prefab("Prefabs/" + track, root);
		}
		for(int track = 1; track <= 3; track++){
			for(int b = 1; b <= 3; b++){
				GameObject ball = new GameObject("bola" + track + b);
				ball.AddComponent<BallScript>();
				ball.AddComponent<Rigidbody>();
				Host.Prefab("Prefabs/bola" + track + b, ball);
			}
		}
	}
}
