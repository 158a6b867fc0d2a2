/*
 * Drives the menu scene: restores the sound and music settings, enables level buttons from the
 * saved LevelsCompleted count and opens either the main panel or, when GameManager.isNext is set,
 * level selection. Buttons walk from the main panel to modes to level selection through play and
 * playMain, and Back steps one panel back. levelselection stores the chosen level in the static
 * currentLevel, which GameManager reads once scene 2 loads. The Sound key is read by GameManager
 * for every AudioSource in play, while Sound1 mutes only this object's music source.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Mainmainu : MonoBehaviour {


    /// <summary>
    /// Static so it survives scene loads; GameManager treats it as 1-based.
    /// </summary>
    public static int currentLevel = 1;
    public static int SelectedGun;

    public static Mainmainu instance;

    public GameObject mainPanel;
    public GameObject LevelSelectionPanel;
    public GameObject SettingsPanel;
    public GameObject QuitPanal;
    public GameObject loadingPanel;
    public GameObject Modespanal;
    public static bool Dinogen;
    float num;

    public Button[] LevelsButton;
    public Sprite SoundOn;
    public Sprite SoundOff;
    public GameObject SoundBtn;

    public Sprite musicOn;
    public Sprite musicOff;
    public GameObject musicbtn;

    public int GunActive = 0;

    int Price;

    public Text GunPrice;
    public Text TotalCoins;

    private AudioSource bgmusic;
    // Use this for initialization
    void Start () {
        bgmusic = GetComponent<AudioSource>();
        QuitPanal.SetActive(false);
        instance = this;
        SelectedGun = 0;
        Time.timeScale = 1;
        GunActive = 0;



        // First run turns both sound and music on; Sound1 is seeded only together with Sound.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Sound1", 1);
        }

        // The music button and music mute follow "Sound1", the key that music() toggles; the sound
        // button follows "Sound".
        if (PlayerPrefs.GetInt("Sound1") == 0)
        {
            musicbtn.GetComponent<Image>().sprite = musicOff;
            bgmusic.mute = true;
        }
        else
        {
            musicbtn.GetComponent<Image>().sprite = musicOn;
            bgmusic.mute = false;
        }
        SoundBtn.GetComponent<Image>().sprite = PlayerPrefs.GetInt("Sound") == 0 ? SoundOff : SoundOn;
        if (!PlayerPrefs.HasKey("LevelsCompleted"))
        {
            // First run starts with a saved count of 5.
            PlayerPrefs.SetInt("LevelsCompleted", 5);
        }
        for (int i = 0; i < LevelsButton.Length; i++)
        {
            // Button i is enabled when the saved count is at least i, so a count of 5 enables
            // buttons 0 to 5 and disables the rest.
            if (PlayerPrefs.GetInt("LevelsCompleted") >= i)
            {
                //Change interactablity to true
                LevelsButton[i].interactable = true;
            }
            else
            {
                //Change to false
                LevelsButton[i].interactable = false;
            }
        }
        Dinogen = false;
        // isNext is set by GameManager.next(), so after a level the menu opens on level selection
        // instead of the main panel.
        if (GameManager.isNext)
        {

            mainPanel.SetActive(false);
            LevelSelectionPanel.SetActive(true);
            loadingPanel.SetActive(false);
            
        }
        else
        {
            mainPanel.SetActive(true);
            LevelSelectionPanel.SetActive(false);
            Modespanal.SetActive(false);
            loadingPanel.SetActive(false);
        }
        PlayerPrefs.SetInt("Gun0", 1);
        PlayerPrefs.SetInt("Gun1", 1);
        PlayerPrefs.SetInt("Gun2", 1);
        PlayerPrefs.SetInt("Gun3", 1);
        PlayerPrefs.SetInt("Gun4", 1);
        PlayerPrefs.SetInt("Gun5", 1);
        PlayerPrefs.SetInt("TotalCoins", 999999999);

        Canvas canvas = FindObjectOfType<Canvas>();
        Debug.Log("dev1-------------:" + canvas);
        if (canvas)
        {
            CanvasScaler canvasScaler = canvas.transform.GetComponent<CanvasScaler>();
            Debug.Log("dev1-------------:" + canvasScaler);
            if (canvasScaler)
            {
                canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
                canvasScaler.matchWidthOrHeight = 1;
            }
            // Hides the PrivacyPolicy object under MainManu on the canvas; if that path is
            // missing, FindChild returns null and this line throws.
            canvas.transform.FindChild("MainManu/PrivacyPolicy").gameObject.SetActive(false);
        }
    }
    void Update()
    {
        PlayerPrefs.SetInt("TotalCoins", 100);
        // Refreshes the gun price and coin labels from PlayerPrefs every frame.
        GunPrice.text = PlayerPrefs.GetInt("GunValue").ToString();
        TotalCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        if (GunActive == 0)
            return;
        if (GunActive == 1 && PlayerPrefs.GetInt("Gun1") == 1)
            return;
        if (GunActive == 2 && PlayerPrefs.GetInt("Gun2") == 1)
            return;
        if (GunActive == 3 && PlayerPrefs.GetInt("Gun3") == 1)
            return;
        if (GunActive == 4 && PlayerPrefs.GetInt("Gun4") == 1)
            return;
        if (GunActive == 5 && PlayerPrefs.GetInt("Gun5") == 1)
            return;
    }

    public void BuyGun()
    {

        // Spends Price only when affordable and marks the gun at index GunActive as owned through
        // its matching Gun key.
        if (PlayerPrefs.GetInt("TotalCoins") >= Price)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Price);
            if (instance.GunActive == 0)
            {
                PlayerPrefs.SetInt("Gun0", 1);
            }
           else if (instance.GunActive == 1)
            {
                PlayerPrefs.SetInt("Gun1", 1);
            }
            else if (instance.GunActive == 2)
            {
                PlayerPrefs.SetInt("Gun2", 1);
            }
            else if (instance.GunActive == 3)
            {
                PlayerPrefs.SetInt("Gun3", 1);
            }
            else if (instance.GunActive == 4)
            {
                PlayerPrefs.SetInt("Gun4", 1);
            }
            else if (instance.GunActive == 5)
            {
                PlayerPrefs.SetInt("Gun5", 1);
            }
          
        }
    }
    public void GunSelectBtn(string Pid)
    {
        if (Pid == "Prev")
        {
            // Price is set only here, as 200 times GunActive, e.g. 600 for gun 3; before that it
            // is 0, so BuyGun takes nothing.
            Price = 200 *GunActive;
        }
        else if (Pid == "Next")
        {
        }
    }

    public void RewardedVideo()
    {
        AdsManager.Instance.ShowUnityRewardedAdd();
    }

    public void SoundsFtn()
    {
        // Flips the Sound key that GameManager.SoundManager reads each frame, and swaps the button
        // sprite to match.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundBtn.GetComponent<Image>().sprite = SoundOn;

        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);
            SoundBtn.GetComponent<Image>().sprite = SoundOff;

        }
    }
    public void music()
    {

       
        // Flips Sound1 and mutes or unmutes this object's AudioSource at once.
        if (PlayerPrefs.GetInt("Sound1") == 0)
        {
            PlayerPrefs.SetInt("Sound1", 1);
            bgmusic.mute = false;
            musicbtn.GetComponent<Image>().sprite = musicOn;

        }
        else
        {
            PlayerPrefs.SetInt("Sound1", 0);
            bgmusic.mute = true;
            musicbtn.GetComponent<Image>().sprite = musicOff;

        }
    }
    public void Settings()
    {
        SettingsPanel.SetActive(true);
    }
    public void play()
    {
        // play and playMain act only when their source panel is showing, so repeated presses do
        // nothing.
        if (mainPanel.activeSelf)
        {
            Modespanal.SetActive(true);
            mainPanel.SetActive(false);
        }
     
    }
    public void playMain()
    {
        if (Modespanal.activeSelf)
        {
            LevelSelectionPanel.SetActive(true);
            Modespanal.SetActive(false);
        }

    }
    public void levelselection(int levelopen)
    {
        // currentLevel is static, so the value outlives the load of scene 2 where GameManager
        // reads it.
        currentLevel = levelopen;
        Loading();
        // open level
        Invoke("LoadNewScene", 0.01f);
        // The ad request is made in this same call, before the scene load delayed by 0.01 s runs.
        AdsManager2.Instance.playFullVideoAds(this.gameObject, "", 3);
    }
    private void LoadNewScene()
    {
        Application.LoadLevel(2);
    }

    public void Quit()
    {

        QuitPanal.SetActive(true);
    }

    public void Rateus()
    {
        // Rateus, PrivacyPolicy and more each only request an ad from AdsManager2 with their own
        // index.
        AdsManager2.Instance.playVideoAds(this.gameObject, "", AdsManager2.VIDEO_TYPE_INDEX.VIDEO_INDEX0);
      
    }

    public void PrivacyPolicy()
    {

        AdsManager2.Instance.playVideoAds(this.gameObject, "", AdsManager2.VIDEO_TYPE_INDEX.VIDEO_INDEX1);
     
    }
    public void more()
    {
        AdsManager2.Instance.playPlaqueAds(this.gameObject, "", AdsManager2.PLAQUE_TYPE_INDEX.PLAQUE_INDEX4);
    }
    public void YasQuit()
    {
        // Ends the running process at once.
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    public void NoQuit()
    {

        AdsManager2.Instance.playFullVideoAds(this.gameObject, "", 4);
        QuitPanal.SetActive(false);
    }
    public void Back()
    {
        // Steps back one panel: level selection to modes, modes to main, settings to main; only
        // the first open panel in that order is handled.
        if (LevelSelectionPanel.activeSelf)
        {
            LevelSelectionPanel.SetActive(false);
            Modespanal.SetActive(true);
        }
        else if (Modespanal.activeSelf)
        { Modespanal.SetActive(false);
            mainPanel.SetActive(true);
        }
        else if (SettingsPanel.activeSelf)
        {
            SettingsPanel.SetActive(false);
            mainPanel.SetActive(true);

        }
      
    }
    private void Loading()
    {
        // Hides every menu panel and shows the loading panel while the next scene loads.
        mainPanel.SetActive(false);
        LevelSelectionPanel.SetActive(false);
        Modespanal.SetActive(false);
        loadingPanel.SetActive(true);
    }
}
