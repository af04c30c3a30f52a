/*
 * Drives the level selection screen: Start unlocks the level buttons whose PlayerPrefs flag is 1,
 * and buttonChoice records the chosen level, locks all buttons and starts a loading bar. Update
 * grows the bar each frame. When the bar is full, Update restores the saved pet and dress-up
 * choices into GameManager, shows an ad and loads the scene for the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionEvent : MonoBehaviour
{
    private bool isOk;
    public GameObject FillingBar;
    public GameObject LoadingBg;
    bool check;
    // Start is called before the first frame update
    void Start()
    {
        check = true;
        
        TsAdsManager.InitializeAdmobInterstitial();
        // Button1 is unlocked on every visit; the others need their flag set elsewhere, as
        // PetDresUp does for Button3.
        PlayerPrefs.SetInt("Button1", 1);
        Camera.main.aspect = 1.5f;
        for (int i = 1; i <= 5; i++)
        {

            // All five buttons must be active for Find to reach them; locked ones are left as they
            // are.
            if (PlayerPrefs.GetInt("Button" + i) == 1)
            {

                GameObject.Find("Button" + i).GetComponent<Button>().enabled = true;
                GameObject.Find("Button" + i).GetComponent<Image>().color = new Color(1, 1, 1, 1);
                GameObject.Find("Button" + i).GetComponent<Animator>().enabled = true;
            }
          
        }
    }
    /// <summary>
    /// Static, so the count survives scene loads and keeps alternating ads over the whole session.
    /// </summary>
    public static int currentaddnumber = 0;
    public void buttonChoice(int level)
    {
        GameManager.Instance.lv = level;
        for(int i = 1; i <= 5; i++)
        {
            GameObject.Find("Button" + i).GetComponent<Button>().interactable = false;
        }
        GameManager.Instance.p1 = false;
        GameManager.Instance.counter = 0;
        GameManager.Instance.count = 0;
        GameManager.Instance.Coins = 0;
        check = false;
        isOk = true;
    }
  
    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (isOk)
        {
            LoadingBg.SetActive(true);
            // The bar widens by 2 units per second until it reaches 9.6; from a width of 5.6 that
            // takes 2 seconds.
            if(FillingBar.GetComponent<SpriteRenderer>().size.x< 9.6f)
            {
                FillingBar.GetComponent<SpriteRenderer>().size = new Vector2(FillingBar.GetComponent<SpriteRenderer>().size.x+2*Time.deltaTime, FillingBar.GetComponent<SpriteRenderer>().size.y);
            }
            else
            {

                // GetInt returns 0 for keys never saved, so unset choices come back as 0 and
                // replace GameManager's initial values.
                GameManager.Instance.ManagerPent = PlayerPrefs.GetInt("PentNumber");
                GameManager.Instance.ManagerShirt = PlayerPrefs.GetInt("ManagerShirtNumber");
                GameManager.Instance.ManagerScarf = PlayerPrefs.GetInt("ManagerScarfNumber");
                GameManager.Instance.ManagerGlasses = PlayerPrefs.GetInt("ManagerGlassesNumber");
                GameManager.Instance.ManagerCap = PlayerPrefs.GetInt("ManagerCapNumber");
                GameManager.Instance.ManagerShoe = PlayerPrefs.GetInt("ManagerShoeNumber");
                GameManager.Instance.ManagerPetSelection = PlayerPrefs.GetInt("ManagerPetSelectionNumber");
                GameManager.Instance.ManagerTopLayer = PlayerPrefs.GetInt("ManagerTopLayerNumber");
                GameManager.Instance.ManagerMidLayer = PlayerPrefs.GetInt("ManagerMidLayerNumber");
                GameManager.Instance.ManagerBaseLayer = PlayerPrefs.GetInt("ManagerBaseLayerNumber");
                GameManager.Instance.ManagerCandies = PlayerPrefs.GetInt("ManagerCandiesNumber");
                // Cleared here so the restore, ad and scene load run once per selection.
                isOk = false;
                currentaddnumber++;
                // Odd counts call ShowAdmobInterstitial and even counts call ShowUnityAd: the
                // first load makes the count 1, the second makes it 2.
                if (currentaddnumber % 2 == 0)
                {
                    TsAdsManager.ShowUnityAd();
                }
                else
                {

                    TsAdsManager.ShowAdmobInterstitial();
                }
                // Levels 1 to 5 map to scenes 3, 5, 6, 8 and 10; any other lv loads nothing, and
                // the screen stays on its full bar.
                if (GameManager.Instance.lv == 1)
                    SceneManager.LoadScene(3);
                else if (GameManager.Instance.lv == 2)
                    SceneManager.LoadScene(5);
                else if (GameManager.Instance.lv == 3)
                    SceneManager.LoadScene(6);
                else if (GameManager.Instance.lv == 4)
                    SceneManager.LoadScene(8);
                else if (GameManager.Instance.lv == 5)
                    SceneManager.LoadScene(10);
            }
        }
    }
}
