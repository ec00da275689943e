/*
 * Lets the player browse trains by a 1-based index, buy locked ones with saved money and start the
 * level with an unlocked one. UpdateTrains is the shared refresh: it shows money, toggles the
 * lock, buy and price widgets from the saved unlock flag, shows the matching spec and tweens
 * MenuManager's camera to the train's pose over one second. That needs MenuManager.instance
 * already set. Start, OnEnable, UpdateIndex, UnlockAllTrains and BuyTrain all refresh through it.
 */
using UnityEngine;
using UnityEngine.UI;
using TouchControlsKit;

public class TrainSelection : MonoBehaviour
{

    public GameObject[] AllCars;
    public GameObject[] AllSpecs;
    public Transform[] allCamPoses;

    public GameObject PricePatch;
    public Text PriceText;
    public Text MoneyAvail;

    public GameObject BuyButton;
    public GameObject PlayButton;
    public GameObject Lock;
    public GameObject Fshare;

    public int[] TrainPrices;
    /// <summary>
    /// This is the 1-based index of the shown train, and every array is read at CurIndex - 1. With
    /// CurIndex 3, the third price, spec and camera pose are used.
    /// </summary>
    private int CurIndex = 1;

    public GameObject RopeObj;
    public static TrainSelection instance;
    // Use this for initialization
    void Start()
    {
        instance = this;

        if (!PlayerPrefs.HasKey("SelectedTrain"))
        {
            PlayerPrefs.SetInt("SelectedTrain", 1);
        }

        CurIndex = PlayerPrefs.GetInt("SelectedTrain");
        // Train 1 is marked unlocked on every start, so there is always a playable choice.
        PlayerPrefs.SetString("TrainUnlocked1", "true");
        UpdateTrains();

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.Upgrade, PlayerPrefs.GetInt("LevelsUnlocked"), 0);
        }

    }

    void OnEnable()
    {

        UpdateTrains();
    }
    // Update is called once per frame
    void Update()
    {


    }

    public void UpdateIndex(bool inc)
    {
        if (inc)
        {
            CurIndex++;
        }
        else
        {

            CurIndex -= 1;

        }

        // Clamped rather than wrapped: pressing next on the last of 4 cars leaves CurIndex at 4.
        CurIndex = Mathf.Clamp(CurIndex, 1, AllCars.Length);
        UpdateTrains();
    }

    public void UnlockAllTrains()
    {

        // Writes keys TrainUnlocked1 to TrainUnlocked5, regardless of AllCars.Length.
        for (int i = 1; i < 6; i++)
        {


            PlayerPrefs.SetString("TrainUnlocked" + i.ToString(), "true");
        }

        UpdateTrains();

    }
    public void UpdateTrains()
    {

        RopeObj.SetActive(true);
        MoneyAvail.text = PlayerPrefs.GetInt("TotalMoney").ToString();

        for (int i = 0; i < AllCars.Length; i++)
        {

        }

        // A train counts as unlocked only when its TrainUnlocked key holds the string "true"; a
        // missing or other value shows the lock, buy button and price.
        if (PlayerPrefs.GetString("TrainUnlocked" + CurIndex) == "true")
        {

            Lock.SetActive(false);
            BuyButton.SetActive(false);
            PricePatch.SetActive(false);
            Fshare.SetActive(false);
        }
        else
        {

            PriceText.text = TrainPrices[CurIndex - 1].ToString();
            Lock.SetActive(true);
            BuyButton.SetActive(true);
            PricePatch.SetActive(true);
            Fshare.SetActive(false);
        }

        for (int i = 0; i < AllSpecs.Length; i++)
        {

            AllSpecs[i].SetActive(false);
        }
        AllSpecs[CurIndex - 1].SetActive(true);



        iTween.MoveTo(MenuManager.instance.mainCamera, iTween.Hash("x", allCamPoses[CurIndex - 1].position.x, "y", allCamPoses[CurIndex - 1].position.y, "z", allCamPoses[CurIndex - 1].position.z, "time", 1f, "delay", 0));
        iTween.RotateTo(MenuManager.instance.mainCamera, iTween.Hash("x", allCamPoses[CurIndex - 1].eulerAngles.x, "y", allCamPoses[CurIndex - 1].eulerAngles.y, "z", allCamPoses[CurIndex - 1].eulerAngles.z, "time", 1f, "delay", 0));

    }

    public void ShareToUnlock()
    {




    }
    public void BuyTrain()
    {

        // With 500 money and a price of 300, the purchase leaves 200 and unlocks the train. With
        // too little money, panel 3 opens instead.
        if (PlayerPrefs.GetInt("TotalMoney") >= TrainPrices[CurIndex - 1])
        {

            PlayerPrefs.SetInt("TotalMoney", PlayerPrefs.GetInt("TotalMoney") - TrainPrices[CurIndex - 1]);

            PlayerPrefs.SetString("TrainUnlocked" + CurIndex, "true");

            UpdateTrains();
        }
        else
        {
            MenuManager.instance.ShowMenu(3);
        }

    }

    public void GotoLevel()
    {

        if (PlayerPrefs.GetString("TrainUnlocked" + CurIndex) == "true")
        {
            PlayerPrefs.SetInt("SelectedTrain", CurIndex);
            // The chosen train is saved before the Loading scene is requested, so it is already
            // stored when that scene starts.
            Application.LoadLevel("Loading");//All train selection is done

        }
        else
        {
            Debug.Log("Locked");
            AdManager.instance.BuyItem(1, true, null);

        }

    }


}
