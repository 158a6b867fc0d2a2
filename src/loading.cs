/*
 * Fills a slider with elapsed seconds and loads scene 1 once it reaches 6.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class loading : MonoBehaviour
{
  
    public Slider LoadingBar;
    private bool CallOnce;
    public Text load;
    // Use this for initialization
    void Start()
    {
        LoadingBar.value = 0;
        CallOnce = true;
        Debug.Log("dev-------------:"+ transform.name);
        CanvasScaler canvasScaler = gameObject.GetComponent<CanvasScaler>();
        Debug.Log("dev-------------:" + canvasScaler);
        if (canvasScaler)
        {
            canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
            canvasScaler.matchWidthOrHeight = 1;
        }
    }
   
    // Update is called once per frame
    void Update()
    {
       

        // Slider clamps value to its maxValue, so reaching 6 needs a maxValue of at least 6.
        LoadingBar.value += Time.deltaTime;
        // Percent is value times 16: 3 s shows 48 %, 6 s shows 96 %.
        load.text = ((LoadingBar.value * 16).ToString("00") + " %");

        // CallOnce stops LoadScene being called again on frames before the scene switches.
        if (LoadingBar.value >= 6 && CallOnce == true)
        {
            SceneManager.LoadScene(1);
            CallOnce = false;

        }


    }
}
