/*
 * Runs the menu scene: Start keeps the screen awake, resets the time scale, opens DefaultMenu,
 * shows the saved TotalMoney in two labels, notifies AdManager and seeds default prefs. ShowMenu
 * keeps one panel visible and switches the camera or train display for panels 0 and 2. SelectLevel
 * stores an unlocked level and moves on to panel 2.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Menu manager.
/// </summary>
public class MenuManager : MonoBehaviour {


	public Text MoneyAvail;
    public Text MoneyAvail1;

	public GameObject[] AllMenus;
    public  GameObject menuset;
	/// <summary>
	/// Set in Start so that TrainSelection can reach mainCamera and ShowMenu. Being static, it
	/// points to the last MenuManager whose Start ran.
	/// </summary>
	public static MenuManager instance;

	/// <summary>
	/// Static, so a value set before this scene loads survives and chooses the panel Start opens;
	/// cast to int, it indexes AllMenus.
	/// </summary>
	public static Menu DefaultMenu;
	public static  bool checkAuth;
	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale=1;
		ShowMenu((int)DefaultMenu);

		instance = this;
		MoneyAvail.text = PlayerPrefs.GetInt ("TotalMoney").ToString();
        MoneyAvail1.text = PlayerPrefs.GetInt("TotalMoney").ToString();


        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Menu, PlayerPrefs.GetInt("LevelsUnlocked"), 0);
        }

		if(!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetFloat("Music",1);

		}
		
		if(!PlayerPrefs.HasKey("Sound"))
		{
			PlayerPrefs.SetFloat("Sound",1);
		
		}

		if(!PlayerPrefs.HasKey("LevelsUnlocked"))
		{
			PlayerPrefs.SetInt("LevelsUnlocked",1);
		}
		AudioListener.volume=PlayerPrefs.GetFloat("Music");

	}

	void Update()
	{
	}

    public GameObject pricepatch;
    public GameObject mainCamera;
    public Transform menuCameraPos;
    public Transform trainSelectinCameraPos;
    public GameObject menuTrain;
    public GameObject selectionTrains;
    public void ShowMenuCam()
    {
		menuTrain.SetActive (true);
		selectionTrains.SetActive (false);

        // Tweens the camera to the menu anchor's position and rotation over half a second,
        // starting at once.
        iTween.MoveTo(mainCamera, iTween.Hash("x", menuCameraPos.position.x, "y", menuCameraPos.position.y, "z", menuCameraPos.position.z, "time", 0.5f, "delay", 0));
        iTween.RotateTo(mainCamera, iTween.Hash("x", menuCameraPos.eulerAngles.x, "y", menuCameraPos.eulerAngles.y, "z", menuCameraPos.eulerAngles.z, "time", 0.5f, "delay", 0));
    }

    public void ShowTrainSelectionCam()
    {
		menuTrain.SetActive (false);
		selectionTrains.SetActive (true);

    }
	//Hide and show other items when navigating
	public void ShowMenu(int menu)
	{
		for (int i = 0; i < AllMenus.Length; i++) {

			AllMenus[i].SetActive(false);
		
		}

		// Every panel is hidden first so only the chosen one stays active; a menu outside 0 to
		// AllMenus.Length - 1 throws here.
		AllMenus [menu].SetActive (true);

        if (menu == 0)
        {
            ShowMenuCam();
        }
        if (menu == 2)
        {
            ShowTrainSelectionCam();
        }

		

	}


	//Level selection buttons: an unlocked level is stored and the train selection follows
	public void SelectLevel(int level)
	{
		// Levels are numbered from 1: with LevelsUnlocked at 3, levels 1 to 3 pass and level 4
		// only logs.
		if (level <= PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			PlayerPrefs.SetInt("SelectedLevel", level);
			ShowMenu(2);
		}
		else
		{
			Debug.Log("Locked");
		}
	}

	public void ShowAchievements()
	{

		AdManager.instance.ShowAchievements ();
	}

	public void ShowLeaderBoard()
	{
		AdManager.instance.ShowLeaderBoards ();
	}

	public void MoreGames()
	{
		AdManager.instance.ShowMoreGames ();
	}


}
