using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: plays Unity's part for the game's scripts and feeds them a player's taps, swipes and
// waits, one command a line, from a file or standard input.
public static class Program {

	const float Frame = 0.01f;

	public static void Main(string[] args) {
		Run(args.Length > 0 ? File.OpenText(args[0]) : Console.In);
	}

	public static void Run(TextReader commands) {
		Host.Reset();
		Host.levels = Levels.Build;
		Host.physics = Lane;
		Host.Build(Levels.Prefabs);
		Host.LoadLevel(0);
		Host.Frame(Frame);
		for(string line; !Host.quitting && (line = commands.ReadLine()) != null;){
			string[] words = line.Split('#')[0].Trim().Split(' ');
			string name = string.Join(" ", words.Skip(1));
			switch(words[0]){
			case "press":
				Host.Frame(Frame, () => Press(name));
				break;
			case "hover":
				name = string.Join(" ", words.Skip(1).Take(words.Length - 2));
				Host.Frame(Frame, () => Hover(name, words.Last() == "on"));
				break;
			case "swipe":
				Vector3 from = new Vector3(200, 100, 0);
				Host.Touch(1, from);
				Host.Frame(Frame);
				Host.Touch(-1, from + new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
				Host.Frame(Frame);
				break;
			case "wait":
				for(int i = (int)Math.Round(float.Parse(words[1]) / Frame); i > 0 && !Host.quitting; i--){
					Host.Frame(Frame);
				}
				break;
			case "show":
				Show();
				break;
			}
		}
		Host.Quit();
	}

	static GameObject Active(string name) {
		GameObject g = GameObject.Find(name);
		if(g == null){
			Console.WriteLine("not active: " + name);
		}
		return g;
	}

	// A touch and release, as NGUI, a uGUI Button, a Toggle or a ball model's button takes it.
	static void Press(string name) {
		GameObject g = Active(name);
		if(g == null){
			return;
		}
		g.SendMessage("OnPress", true);
		g.SendMessage("OnPress", false);
		if(g.GetComponent<Button>() != null){
			g.GetComponent<Button>().onClick.Invoke();
		}
		if(g.GetComponent<Toggle>() != null){
			g.GetComponent<Toggle>().isOn = !g.GetComponent<Toggle>().isOn;
		}
		if(g.GetComponent<UICheckbox>() != null){
			g.GetComponent<UICheckbox>().isChecked = !g.GetComponent<UICheckbox>().isChecked;
		}
		if(g.GetComponent<BallProp>() != null){
			g.GetComponent<BallProp>().sendToMS();
		}
	}

	static void Hover(string name, bool over) {
		GameObject g = Active(name);
		if(g != null){
			UICamera.hoveredObject = over ? g : null;
			g.SendMessage("OnHover", over);
		}
	}

	static void Show() {
		Console.WriteLine("-- show");
		foreach(GameObject g in Host.scene.Where(g => g.activeInHierarchy)){
			if(g.GetComponent<UILabel>() != null){
				Console.WriteLine(g.name + ": " + g.GetComponent<UILabel>().text);
			}
			if(g.GetComponent<UISprite>() != null){
				Console.WriteLine(g.name + " [" + g.GetComponent<UISprite>().spriteName + "]");
			}
		}
	}

	// The lane: a moving body that comes within 0.3 of a pin at rest, across and along, hands it
	// its velocity, checked in steps of 0.1 so that no pin is passed; past z = 19.5 lies the pit.
	static void Lane() {
		Rigidbody[] bodies = Host.scene.Where(g => g.activeInHierarchy && g.rigidbody != null).Select(g => g.rigidbody).ToArray();
		foreach(Rigidbody body in bodies.Where(b => b.velocity.magnitude > 0 && b.velocity.y >= 0).ToArray()){
			Vector3 step = body.velocity * Time.deltaTime;
			int n = (int)Math.Ceiling(step.magnitude / 0.1f);
			for(int s = 1; s <= n; s++){
				Vector3 at = body.transform.position - step * (1 - (float)s / n);
				foreach(Rigidbody pin in bodies.Where(b => b.gameObject.name == "bolo" && b.velocity.magnitude == 0)){
					Vector3 d = pin.transform.position - at;
					if(Math.Abs(d.x) < 0.3f && Math.Abs(d.z) < 0.3f){
						pin.velocity = body.velocity;
					}
				}
			}
			if(body.transform.position.z > 19.5f){
				body.velocity = new Vector3(0, -10, 0);
			}
		}
	}
}
