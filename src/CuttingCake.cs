/*
 * Sets up the cake-cutting scene from choices stored in GameManager. It activates one of four
 * backgrounds by ManagerPetSelection, dresses three animal objects, and applies the chosen cake
 * layer and candy sprites. Colider1 later reads cr1 through Camera.main and calls
 * NextBtnActivation once the towel has wiped a splash. NextBtnCalling leaves for scene 9.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CuttingCake : MonoBehaviour
{

    public GameObject NextBtn;
    public GameObject bg1, bg2, bg3, bg4;
   
    public GameObject CakeTop, CakeMid, CakeBottom;
    public GameObject candies1, candies2, candies3, candies4, candies5, candies6,
    candies7, candies8, candies9;
    public List<Sprite> pentList, shirtList, GlassesList, ScarfList, shoeList, CapList;
    public List<Sprite> CakeTopList, CakeBottomList, CakeMidList, CandyList;
    /// <summary>
    /// Colider1 indexes cr1 with ManagerPetSelection, which Start treats as 1 to 4, so the list
    /// needs an entry at each of those indexes.
    /// </summary>
    public List<Sprite> cr1, cr2, cr3, cr4;
    int counter;

   
    void Start()
    {
        Camera.main.aspect = 1.5f;
        // Values other than 1 to 4 leave every background inactive.
        if (GameManager.Instance.ManagerPetSelection==1)
        {
            bg1.SetActive(true);
        }
        else if (GameManager.Instance.ManagerPetSelection==2)
        {
            bg2.SetActive(true);
        }
        else if (GameManager.Instance.ManagerPetSelection==3)
        {
            bg3.SetActive(true);
        }
        else if (GameManager.Instance.ManagerPetSelection==4)
        {
            bg4.SetActive(true);
        }
        // Each of Animal1 to Animal3 is found by name and must follow a fixed child layout.
        // Children 1 to 5 take pentList, shirtList, two shoeList and ScarfList sprites, and child
        // 0's child 1 holds the glasses at its child 0 and the cap at its child 5.
        for (int i = 1; i <= 3; i++)
        {

            GameObject.Find("Animal" + i).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = pentList[GameManager.Instance.ManagerPent];
            GameObject.Find("Animal" + i).transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite = shirtList[GameManager.Instance.ManagerShirt];
            GameObject.Find("Animal" + i).transform.GetChild(0).gameObject.transform.
                GetChild(1).gameObject.transform.GetChild(5).gameObject.GetComponent<SpriteRenderer>().sprite = CapList[GameManager.Instance.ManagerCap];
            print("   " +GameObject.Find("Animal" + i).transform.GetChild(0).transform.name);
            print("   " + GameObject.Find("Animal" + i).transform.GetChild(0).transform.GetChild(1).transform.name);
            GameObject.Find("Animal" + i).transform.GetChild(0).GetChild(1).
                GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = GlassesList[GameManager.Instance.ManagerGlasses];
            GameObject.Find("Animal" + i).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = shoeList[GameManager.Instance.ManagerShoe];
            GameObject.Find("Animal" + i).transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = shoeList[GameManager.Instance.ManagerShoe];
            GameObject.Find("Animal" + i).transform.GetChild(5).gameObject.GetComponent<SpriteRenderer>().sprite = ScarfList[GameManager.Instance.ManagerScarf];
        }
        // Each Manager index must lie within its list, or the lookup throws.
        CakeTop.GetComponent<SpriteRenderer>().sprite = CakeTopList[GameManager.Instance.ManagerTopLayer];
        CakeMid.GetComponent<SpriteRenderer>().sprite = CakeMidList[GameManager.Instance.ManagerMidLayer];
        CakeBottom.GetComponent<SpriteRenderer>().sprite = CakeBottomList[GameManager.Instance.ManagerBaseLayer];

        // All nine candy objects show the same CandyList sprite, so one ManagerCandies choice
        // decorates the whole cake.
        candies1.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies2.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies3.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies4.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies5.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies6.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies7.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies8.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];
        candies9.GetComponent<SpriteRenderer>().sprite = CandyList[GameManager.Instance.ManagerCandies];

    }

    public  void NextBtnActivation()
    {
        // Pr3 and Front7 are looked up by name on each call, so they must exist in the active
        // scene.
        GameObject.Find("Pr3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Front7").GetComponent<AudioSource>().Play();
        NextBtn.SetActive(true);
    }

    public void NextBtnCalling()
    {
        SceneManager.LoadScene(9);
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, which keeps the screen in landscape.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
