/*
 * Shows the result screen for the level just played: on start it reads
 * GameManager.instance.LevelCompleted and activates either the completed panel or the failed
 * panel, filling its texts from per-level arrays. On completion it adds the level's reward to the
 * saved "TotalMoney", rolls bonus XP and may raise "LevelsUnlocked"; on failure it only displays
 * values. Each branch schedules an ad call one second later. The navigation methods set
 * MenuManager.DefaultMenu before loading the "Menu" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Results : MonoBehaviour
{

	public Text PlayerName;
	public GameObject LCPanel;
	public GameObject LFPanel;
	/// <summary>
	/// RewardMoney, Departure, alldestination and Arrival are read at SelLevel - 1, so level 1 uses
	/// element 0 and each array needs an entry for every level.
	/// </summary>
	public int[] RewardMoney;
	public Text LC_RewardText, LC_LevelXpText, LC_TotalCoinsText, DistanceText;
	public string[] Departure, alldestination, Arrival;
	public Text LF_RewardText, LF_TotalCoinsText, LF_DistanceText, Departure1, Arrival1, Departure2, Arrival2, lfdestination, lcdestination;
	public Text OnTimeXPText, RulesXPText, TotalXPText;
	int OntimeXP, RulesXp;

	void showAdLC()
	{
		if (AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.LC, PlayerPrefs.GetInt("SelectedLevel"), GameManager.instance.LevelXP);
		}
	}

	void showAdLF()
	{
		if (AdManager.instance)
		{
			AdManager.instance.RunActions(AdManager.PageType.LF, PlayerPrefs.GetInt("SelectedLevel"), 0);
		}
	}

	public void Share()
	{
	}

	public void UnlockCars()
	{
	}
	public void UnlockLevels()
	{
	}	

	public void videoforCoins()
	{
		
	}

	// Use this for initialization
	void Start()
	{
		if (GameManager.instance.LevelCompleted)
		{
			// Invoke finds the method by its string name, so renaming showAdLC would silently stop
			// the delayed ad call.
			Invoke("showAdLC",1f);
			Debug.Log("LevelCompleted");
			LCPanel.SetActive(true);
			// The integer Random.Range excludes its upper bound, so OntimeXP falls in 100–199 and
			// RulesXp in 50–149.
			OntimeXP = UnityEngine.Random.Range(100, 200);
			RulesXp = UnityEngine.Random.Range(50, 150);
			Debug.Log("TotalMoney" + PlayerPrefs.GetInt("TotalMoney"));
			// The reward is saved before the coin text is filled, so the displayed total already
			// includes it.
			PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") + RewardMoney[GameManager.instance.SelLevel - 1]);

			OnTimeXPText.text = string.Empty + OntimeXP;
			RulesXPText.text = string.Empty + RulesXp;
			// Shown only and never saved: for example 150 + 100 + a LevelXP of 300 displays 550.
			TotalXPText.text = string.Empty + (OntimeXP + RulesXp + GameManager.instance.LevelXP);


			LC_TotalCoinsText.text = PlayerPrefs.GetInt("TotalMoney").ToString();
			LC_LevelXpText.text = GameManager.instance.LevelXP.ToString();
			DistanceText.text = GameManager.instance.DistanceTravelled.ToString();
			LC_RewardText.text = RewardMoney[GameManager.instance.SelLevel - 1].ToString();

			Departure1.text = Departure[GameManager.instance.SelLevel - 1].ToString();
			lcdestination.text = alldestination[GameManager.instance.SelLevel - 1].ToString();
			lfdestination.text = alldestination[GameManager.instance.SelLevel - 1].ToString();
			Departure2.text = Departure[GameManager.instance.SelLevel - 1].ToString();
			Arrival1.text = Arrival[GameManager.instance.SelLevel - 1].ToString();
			Arrival2.text = Arrival[GameManager.instance.SelLevel - 1].ToString();

			// Unlocks only when the highest unlocked level is cleared: with LevelsUnlocked 3,
			// clearing level 3 sets 4, while replaying level 2 leaves 3.
			if (GameManager.instance.SelLevel == PlayerPrefs.GetInt("LevelsUnlocked"))
			{
				PlayerPrefs.SetInt("LevelsUnlocked", GameManager.instance.SelLevel + 1);
			}
		}
		else
		{
			Invoke("showAdLF",1f);
			LF_TotalCoinsText.text = PlayerPrefs.GetInt("TotalMoney").ToString();
			LF_DistanceText.text = GameManager.instance.DistanceTravelled.ToString();
			// Shows the level's reward amount even though this branch never adds it to TotalMoney.
			LF_RewardText.text = RewardMoney[GameManager.instance.SelLevel-1].ToString();
			LFPanel.SetActive(true);
		}
	}

	public void Retry()
	{
		// Set before the load so the value is already in place when the Menu scene starts.
		MenuManager.DefaultMenu = Menu.LevelSelection;
		Application.LoadLevel("Menu");
	}

	public void Next()
	{
		MenuManager.DefaultMenu = Menu.LevelSelection;
		Application.LoadLevel("Menu");
	}

	public void Home()
	{
		MenuManager.DefaultMenu = Menu.MainMenu;
		Application.LoadLevel("Menu");
	}


	public void MoreGames()
	{
		AdManager.instance.ShowMoreGames();
	}
}
