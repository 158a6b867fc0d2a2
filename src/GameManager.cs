/*
 * Runs one gameplay level chosen by the static, 1-based Mainmainu.currentLevel. Awake activates
 * that level's child under levels, hides the same-index child under level and moves the parent of
 * PlayerPos onto the object tagged PlayerPos; Start picks the level's score target and instruction
 * panel. Update shows score and target, reacts to flags set by trigerpartical and reapplies the
 * Sound setting to every AudioSource. Once score reaches the target, Update saves progress and
 * opens the complete panel four seconds later. The complete, fail and pause panels freeze time
 * half a second after appearing and request a full video ad with index 1, 0 or 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
public class GameManager : MonoBehaviour {
    private GameObject levelsParent;
    public GameObject level; 
    public GameObject levels;
    public Transform PlayerPos;
    public static GameManager instance;
    public static  bool isNext;
    private int DinoToKill;
    private bool isLevelComplete;
    private bool isLevelFailed;
    private bool CallOnce;
    public GameObject completePanel;
    public GameObject FailPanel;
    public GameObject Pusepanal;
    public GameObject DinoContPanal;
    public GameObject instractionpanal;
    public GameObject instractionpanal1;
    public GameObject instractionpanal2;
    public GameObject instractionpanal3;
    public GameObject instractionpanal4;
    public Text DinoCount;
    public Text Coins;
    public  int score;
    public GameObject[] doors;

    public bool PARTICAL;

    public bool entercol;
    public bool triger;
    private void Awake()
    {
        // Scale the UI by screen height only (match value 1).
        Canvas canvas = FindObjectOfType<Canvas>();
        Debug.Log("dev2-------------:"+canvas);
        if (canvas)
        {
            CanvasScaler canvasScaler = canvas.transform.GetComponent<CanvasScaler>();
            Debug.Log("dev2-------------:" + canvasScaler);
            if (canvasScaler)
            {
                canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
                canvasScaler.matchWidthOrHeight = 1;
            }
        }
        // currentLevel counts from 1 while child indices count from 0, so level 3 uses child 2; a
        // level outside 1..childCount makes GetChild throw.
        levelsParent = level.transform.GetChild(Mainmainu.currentLevel - 1).gameObject;
        levelsParent.SetActive(false);
        levels.transform.GetChild(Mainmainu.currentLevel - 1).gameObject.SetActive(true);
        // FindGameObjectWithTag only sees active objects, so this runs after the level child is
        // activated; if no active object has the PlayerPos tag the call returns null and this line
        // throws.
        PlayerPos.transform.parent.position = GameObject.FindGameObjectWithTag("PlayerPos").transform.position;
        PlayerPos.transform.parent.rotation = GameObject.FindGameObjectWithTag("PlayerPos").transform.rotation;
    }

    // Use this for initialization
    void Start () {
        triger = PARTICAL = entercol = false;
       


        // Puts doors[5] 2.5 units above the first child of the active level; doors needs at least
        // six entries, and seven on level 5.
        doors[5].transform.position = levels.transform.GetChild(Mainmainu.currentLevel - 1).GetChild(0).transform.position + new Vector3(0, 2.5f, 0);
        instance = this;
        DinoContPanal.SetActive(true);
        // DinoToKill is the score target Update compares against, e.g. level 4 needs 29000; levels
        // outside 1..10 leave it at 0, so the target counts as met on the first frame.
        if (Mainmainu.currentLevel == 1)
        {
        
            DinoToKill = 11000;
            instractionpanal.SetActive(true);
        }
        else if (Mainmainu.currentLevel == 2)
        {
            DinoToKill = 20000;
            instractionpanal2.SetActive(true);
        }
        else if (Mainmainu.currentLevel == 3)
        {
            DinoToKill = 13000;
            instractionpanal2.SetActive(true);
        }
        else if (Mainmainu.currentLevel == 4)
        {
            DinoToKill = 29000;
            instractionpanal.SetActive(true);
            level.transform.GetChild(2).gameObject.SetActive(false);
        }
        else if (Mainmainu.currentLevel == 5)
        {
            DinoToKill = 42000;
            doors[6].SetActive(false);
            instractionpanal2.SetActive(true);
        }
        else if (Mainmainu.currentLevel == 6)
        {
            DinoToKill = 100000;
         
            instractionpanal.SetActive(true);
            // Level 6 hides children 0 to 4 of level; Awake already hid child 5.
            level.transform.GetChild(0).gameObject.SetActive(false);
            level.transform.GetChild(2).gameObject.SetActive(false);
            level.transform.GetChild(3).gameObject.SetActive(false);
            level.transform.GetChild(4).gameObject.SetActive(false);
            level.transform.GetChild(1).gameObject.SetActive(false);
        }
        else if (Mainmainu.currentLevel == 7)
        {
            DinoToKill = 8000;
        }
        else if (Mainmainu.currentLevel == 8)
        {
            DinoToKill = 9000;
        }
        else if (Mainmainu.currentLevel == 9)
        {
            DinoToKill = 10000;
        }
        else if (Mainmainu.currentLevel == 10)
        {
            DinoToKill = 11000;
        }

        instance = this;
        isNext = false;
        isLevelComplete = isLevelFailed = CallOnce = false;
        completePanel.SetActive(false);
        FailPanel.SetActive(false);
        Pusepanal.SetActive(false);
        AdsManager.Instance.HideBanner();
	}

    public List<AudioSource> RFPSAS = new List<AudioSource>();
    // Update is called once per frame
    void Update () {


        SoundManager();
       
        DinoCount.text = score.ToString();
        Coins.text = DinoToKill.ToString();

        // PARTICAL is raised when the player leaves a trigerpartical volume; it then makes the
        // BoxCollider on the level's second child a trigger, so that component must exist.
        if (PARTICAL)
        {
            levels.transform.GetChild(Mainmainu.currentLevel - 1).GetChild(1).gameObject.GetComponent<BoxCollider>().isTrigger = true;
        }
        if (entercol)
        {

          
            // Only levels 2, 3 and 5 consume entercol and show instractionpanal3; on other levels
            // the flag stays set and nothing happens.
            if(Mainmainu.currentLevel==2|| Mainmainu.currentLevel == 3 ||Mainmainu.currentLevel==5)
            {
                entercol = false;
                instractionpanal3.SetActive(true);
            }
               
        }

        if (instractionpanal1.activeSelf)
        {

            // While instractionpanal1 is open, the current level's door gets its MapMarker enabled
            // and doors[5] is moved onto it every frame.
            doors[Mainmainu.currentLevel-1].GetComponent<MapMarker>().enabled=true;
            doors[5].transform.position = doors[Mainmainu.currentLevel - 1].transform.position;
        }
        // Unity's == reports a destroyed object as null, so once this level's door is destroyed
        // doors[5] is hidden.
        if(doors[Mainmainu.currentLevel - 1]==null)
        {
            doors[5].SetActive(false);
        }
        // CallOnce latches completion so the save and the Invoke happen once; after isLevelFailed
        // is set the level can no longer complete.
        if (score >= DinoToKill && !CallOnce && !isLevelFailed)
        {
            isLevelComplete = true;
            CallOnce = true;

          

            // Progress only rises by one, and only when this level is beyond the saved count:
            // finishing level 6 with 5 saved stores 6, replaying level 3 changes nothing, and
            // level 10 never stores.
            if (PlayerPrefs.GetInt("LevelsCompleted") < Mainmainu.currentLevel)
            {
                if (Mainmainu.currentLevel != 10)
                {
                    PlayerPrefs.SetInt("LevelsCompleted", PlayerPrefs.GetInt("LevelsCompleted") + 1);
                }
            }

            Invoke("Panals", 4f);
        }

    }
    public void Restart()
    {
        // Pause and the ad calls set timeScale to 0, and the value carries into the reloaded scene
        // unless restored here.
        Time.timeScale = 1.0f;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void  next()
    {
        isNext = true;
        Application.LoadLevel(1);
        Time.timeScale = 1.0f;
        AdsManager.Instance.ShowInterstitial();
    }

    public void Home()
    {
        Time.timeScale = 1;
        FailPanel.SetActive(false);
        completePanel.SetActive(false);
        Pusepanal.SetActive(false);
       Application.LoadLevel(1);
        AdsManager.Instance.ShowInterstitial();

    }

    public void Puse()
    {
        Pusepanal.SetActive(true);
        DinoContPanal.SetActive(false);
        Invoke("adsPuse",0.5f);

    }

    public void Resume()
    {
        // Calls showBanner with argument 0 on the current Android activity through JNI, then
        // restores the HUD and normal time.
        AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
        ajo.Call<string>("showBanner", 0);

        Pusepanal.SetActive(false);
        DinoContPanal.SetActive(true);
       
        Time.timeScale = 1;
    }

    public void RateUs()
    {


      
        AdsManager.Instance.ShowUnityRewardedAdd();
        Time.timeScale = 1;
    }
    void Panals()
    {
        completePanel.SetActive(true);
        DinoContPanal.SetActive(false);

        Invoke("adsCop", 0.5f);
    }
    void FailPanal()
    {
        isLevelFailed = true;

        AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
        // Calls showFullAds on the current Android activity before the fail panel opens.
        ajo.Call<string>("showFullAds", 0);

        FailPanel.SetActive(true);
        DinoContPanal.SetActive(false);
        Invoke("adsf", 0.5f);

    }
    void SoundManager()
    {
        // Each frame adds every active AudioSource, Distinct drops repeats and the null filter
        // drops destroyed ones, so sources that later go inactive still get the mute setting.
        RFPSAS.AddRange(FindObjectsOfType<AudioSource>());
        RFPSAS = RFPSAS.Distinct().ToList();
        RFPSAS = RFPSAS.Where(item => item != null).ToList();
        // A missing Sound key reads as 0, which mutes everything; the menu writes 1 on first run.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {

            foreach (AudioSource audioSource in RFPSAS)
            {

                audioSource.mute = true;
            }
        }
        else
        {
            foreach (AudioSource audioSource in RFPSAS)
            {

                audioSource.mute = false;
            }

        }
    }

    void adsf()
    {

        // Time stays frozen until Restart, next, Home, Resume or RateUs sets it back to 1; the ad
        // index is 0 here, 1 for complete and 2 for pause.
        Time.timeScale = 0;


        AdsManager2.Instance.playFullVideoAds(this.gameObject, "", 0);


    }

    void adsCop()
    {

        Time.timeScale = 0f;


        AdsManager2.Instance.playFullVideoAds(this.gameObject, "", 1);


    }
    void adsPuse()
    {

        Time.timeScale = 0;


        AdsManager2.Instance.playFullVideoAds(this.gameObject, "", 2);


    }
    public void start()
    {
        // Closes only the first open instruction panel in this order, so one call dismisses one
        // panel.
        if (instractionpanal.activeSelf)
        {
            instractionpanal.SetActive(false);
       

        }else  if (instractionpanal1.activeSelf)
        {
            instractionpanal1.SetActive(false);

        }
        else if (instractionpanal2.activeSelf)
        {
            instractionpanal2.SetActive(false);

        }
        else if (instractionpanal3.activeSelf)
        {
            instractionpanal3.SetActive(false);

        }
        else if (instractionpanal4.activeSelf)
        {
            instractionpanal4.SetActive(false);

        }

    }
}
