// Stand-in for the Google Play games plug-in, a sign-in service that is not rebuilt: signing in and
// out only changes the state and calls the listeners, and the leaderboards, achievements and scores
// are printed a line each; the scores and achievements are kept for a test to read.
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {
	public delegate void EventHandlerFunction();
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class SA_Singleton<T> where T : class, new() {
	static T made;

	static SA_Singleton() {
		Host.resets += () => made = null;
	}

	public static T instance {
		get { return made ?? (made = new T()); }
	}

	public static bool IsDestroyed {
		get { return made == null; }
	}
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	GPConnectionState current;
	Dictionary<string, List<UnionAssets.FLE.EventHandlerFunction>> listeners = new Dictionary<string, List<UnionAssets.FLE.EventHandlerFunction>>();

	public static GPConnectionState state {
		get { return instance.current; }
	}

	public void connect() {
		current = GPConnectionState.STATE_CONNECTED;
		Host.Say("Google Play: signed in");
		Dispatch("player_connected");
	}

	public void disconnect() {
		current = GPConnectionState.STATE_DISCONNECTED;
		Host.Say("Google Play: signed out");
		Dispatch("player_disconnected");
	}

	public void addEventListener(string eventName, UnionAssets.FLE.EventHandlerFunction handler) {
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<UnionAssets.FLE.EventHandlerFunction>();
		listeners[eventName].Add(handler);
	}

	public void removeEventListener(string eventName, UnionAssets.FLE.EventHandlerFunction handler) {
		if (listeners.ContainsKey(eventName)) listeners[eventName].Remove(handler);
	}

	void Dispatch(string eventName) {
		if (listeners.ContainsKey(eventName)) foreach (UnionAssets.FLE.EventHandlerFunction handler in listeners[eventName].ToArray()) handler();
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	public Dictionary<string, int> scores = new Dictionary<string, int>();
	public List<string> achievements = new List<string>();

	public void ShowAchievementsUI() { Host.Say("Google Play: achievements"); }

	public void ShowLeaderBoardsUI() { Host.Say("Google Play: leaderboards"); }

	public void submitScore(string leaderboard, int score) {
		scores[leaderboard] = score;
		Host.Say("Google Play: score " + score + " on " + leaderboard);
	}

	public void reportAchievementById(string id) {
		achievements.Add(id);
		Host.Say("Google Play: achievement " + id);
	}
}
