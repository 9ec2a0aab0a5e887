using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the start as a player would, each run with a PlayerPrefs file of its own.
static class Play {

	// Past the age screen, into the game options.
	public const string Menu = "press btnStart\npress avanzar\n";

	// Command lines, and checks run between them on the live scene.
	public static string Run(params object[] steps) {
		return RunWith(Path.GetTempFileName(), steps);
	}

	public static string RunWith(string prefs, params object[] steps) {
		UnityEngine.Host.prefsFile = prefs;
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Program.Run(new Script(steps.SelectMany(s => s is string ? ((string)s).Split('\n') : new[] { s })));
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	// The human's balls, by the swipe's DX, one frame a string; a long wait after each frame lets
	// the CPU play its own, and a short one after the last ends in the 1.6 s before the next turn.
	public static string Balls(params string[] frames) {
		StringBuilder s = new StringBuilder();
		for (int f = 0; f < frames.Length; f++) {
			string[] balls = frames[f].Split(' ');
			for (int b = 0; b < balls.Length; b++) {
				bool last = b == balls.Length - 1;
				s.Append("swipe " + balls[b] + " 330\nwait " + (!last ? "4" : f < frames.Length - 1 ? "12" : "2.5") + "\n");
			}
		}
		return s.ToString();
	}

	public static string[] Shows(string output) {
		return output.Split(new[] { "-- show" }, StringSplitOptions.None).Skip(1).ToArray();
	}

	// A board of a show, by who plays it: each box's text by its name.
	public static Dictionary<string, string> Board(string show, string player) {
		List<string> lines = show.Split('\n').Select(l => l.TrimEnd('\r')).SkipWhile(l => l != "IndicadorJugador: " + player).ToList();
		Assert.NotEmpty(lines);
		return lines.Take(lines.FindIndex(l => l.StartsWith("marcTotal")) + 1).Skip(1)
			.ToDictionary(l => l.Substring(0, l.IndexOf(':')), l => l.Substring(l.IndexOf(':') + 2));
	}

	public static int Count(string output, string line) {
		return output.Split('\n').Count(l => l.TrimEnd('\r') == line);
	}

	class Script : TextReader {
		readonly Queue<object> steps;

		public Script(IEnumerable<object> steps) {
			this.steps = new Queue<object>(steps);
		}

		public override string ReadLine() {
			while (steps.Count > 0 && steps.Peek() is Action) ((Action)steps.Dequeue())();
			return steps.Count > 0 ? (string)steps.Dequeue() : null;
		}
	}
}
