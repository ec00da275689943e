// Stand-in for the ads, social and store plug-in. Ads, sign-in and the store are not rebuilt: it
// logs what was asked and shows nothing, no service is ever signed in, and the store always
// answers unpaid.
using UnityEngine;

public class AdManager : MonoBehaviour {
	public enum PageType { Menu, InGame, Upgrade, LC, LF }

	public static AdManager instance;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void RunActions (PageType page, int level, int xp) {
		Debug.Log ("AdManager: " + page + " page (level " + level + ", XP " + xp + "), no ad shown");
	}

	public void ShowAchievements () {
		Debug.Log ("AdManager: achievements: no service is signed in");
	}

	public void ShowLeaderBoards () {
		Debug.Log ("AdManager: leaderboards: no service is signed in");
	}

	public void ShowMoreGames () {
		Debug.Log ("AdManager: more games: no service is signed in");
	}

	public void BuyItem (int item, bool consumable, System.Action<bool> done) {
		Debug.Log ("AdManager: store asked for item " + item + ": unpaid");
		done?.Invoke (false);
	}
}
