/*
 * Runs the pet dress-up screen: Start shows the background for the chosen pet and moves the
 * Clothes group under it, DecorSelection shows one category's item grid, and Toping puts the
 * clicked item's sprite onto the matching clothing sprite on the pet. Toping relies on
 * DecorSelection having set the category first, and on the clicked UI button being the
 * EventSystem's current selection. Each choice is written to GameManager and to a PlayerPrefs key
 * that SelectionEvent reads back later. Update watches the six clothing counts and, once all are
 * set, reveals the next button, whose handler unlocks the third level button and leaves the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System.Security.Cryptography.X509Certificates;

public class PetDresUp : MonoBehaviour
{

    public GameObject Grid1;
    /// <summary>
    /// Category last chosen in DecorSelection; it is 0 until then, so Toping ignores clicks made
    /// before any category is picked.
    /// </summary>
    int category;
    public GameObject bg1, bg2, bg3, bg4, Clothes;
    /// <summary>
    /// Set once the next button has been revealed, so the sound and particles play a single time
    /// per scene load.
    /// </summary>
    bool check2;
    public GameObject NextButton;
    /// <summary>
    /// Toping indexes this list from 0 to 3, so it needs at least four sprites: the shirt uses 0,
    /// glasses 1, scarf 2 and shoes 3.
    /// </summary>
    public List<Sprite> Mouthexpression;
    // Start is called before the first frame update
    void Start()
    {
        // Fixes the camera to a 3:2 width-to-height ratio.
        Camera.main.aspect = 1.5f;
        // Counts are cleared in GameManager only, not in PlayerPrefs, so every category must be
        // picked again on this visit before the next button appears, while the saved items remain.
        GameManager.Instance.ManagerPent = 0;
        GameManager.Instance.ManagerShirt = 0;
        GameManager.Instance.ManagerCap = 0;
        GameManager.Instance.ManagerGlasses = 0;
        GameManager.Instance.ManagerShoe=0;
        GameManager.Instance.ManagerScarf = 0;
        
        // Pets 1 to 4 select bg1 to bg4; any other value leaves every background's active state
        // and the Clothes parent untouched.
        if (GameManager.Instance.ManagerPetSelection == 1)
        {
            // Clothes becomes a child of the background's first child. Toping later reaches the
            // pet's Animator and mouth through Clothes' parent, so this reparenting must happen
            // before any item is picked.
            Clothes.transform.parent = bg1.transform.GetChild(0).gameObject.transform;
            bg1.SetActive(true);
            bg2.SetActive(false);
            bg3.SetActive(false);
            bg4.SetActive(false);
        }
        else if (GameManager.Instance.ManagerPetSelection == 2)
        {
            Clothes.transform.parent = bg2.transform.GetChild(0).gameObject.transform;
            bg1.SetActive(false);
            bg2.SetActive(true);
            bg3.SetActive(false);
            bg4.SetActive(false);


        }
        else if (GameManager.Instance.ManagerPetSelection == 3)
        {
            Clothes.transform.parent = bg3.transform.GetChild(0).gameObject.transform;
            bg1.SetActive(false);
            bg2.SetActive(false);
            bg3.SetActive(true);
            bg4.SetActive(false);
        }
        else if (GameManager.Instance.ManagerPetSelection == 4)
        {
            Clothes.transform.parent = bg4.transform.GetChild(0).gameObject.transform;
            bg1.SetActive(false);
            bg2.SetActive(false);
            bg3.SetActive(false);
            bg4.SetActive(true);
        }
        check2 = false;
        // Reads the mouth sprite at child 1, grandchild 3 of Clothes' parent, the same path Toping
        // writes to; GetChild throws if that hierarchy is shorter.
        print(Clothes.transform.parent.gameObject.transform.GetChild(1).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite);
    }

    /// <summary>
    /// Shows only the item grid for categoryNumber, 1 to 6, and remembers that category for Toping;
    /// Grid1 must have at least six children.
    /// </summary>
    public void DecorSelection(int categoryNumber)
    {
        // Stored even when categoryNumber is out of range, in which case no grid changes and Toping
        // does nothing.
        category = categoryNumber;
        if (categoryNumber == 1)
        {
            Grid1.transform.GetChild(0).gameObject.SetActive(true);
            Grid1.transform.GetChild(1).gameObject.SetActive(false);
            Grid1.transform.GetChild(2).gameObject.SetActive(false);
            Grid1.transform.GetChild(3).gameObject.SetActive(false);
            Grid1.transform.GetChild(4).gameObject.SetActive(false);
            Grid1.transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (categoryNumber == 2)
        {
            Grid1.transform.GetChild(0).gameObject.SetActive(false);
            Grid1.transform.GetChild(1).gameObject.SetActive(true);
            Grid1.transform.GetChild(2).gameObject.SetActive(false);
            Grid1.transform.GetChild(3).gameObject.SetActive(false);
            Grid1.transform.GetChild(4).gameObject.SetActive(false);
            Grid1.transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (categoryNumber == 3)
        {
            Grid1.transform.GetChild(0).gameObject.SetActive(false);
            Grid1.transform.GetChild(1).gameObject.SetActive(false);
            Grid1.transform.GetChild(2).gameObject.SetActive(true);
            Grid1.transform.GetChild(3).gameObject.SetActive(false);
            Grid1.transform.GetChild(4).gameObject.SetActive(false);
            Grid1.transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (categoryNumber == 4)
        {
            Grid1.transform.GetChild(0).gameObject.SetActive(false);
            Grid1.transform.GetChild(1).gameObject.SetActive(false);
            Grid1.transform.GetChild(2).gameObject.SetActive(false);
            Grid1.transform.GetChild(3).gameObject.SetActive(true);
            Grid1.transform.GetChild(4).gameObject.SetActive(false);
            Grid1.transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (categoryNumber == 5)
        {
            Grid1.transform.GetChild(0).gameObject.SetActive(false);
            Grid1.transform.GetChild(1).gameObject.SetActive(false);
            Grid1.transform.GetChild(2).gameObject.SetActive(false);
            Grid1.transform.GetChild(3).gameObject.SetActive(false);
            Grid1.transform.GetChild(4).gameObject.SetActive(true);
            Grid1.transform.GetChild(5).gameObject.SetActive(false);
        }
        else if (categoryNumber == 6)
        {
            Grid1.transform.GetChild(0).gameObject.SetActive(false);
            Grid1.transform.GetChild(1).gameObject.SetActive(false);
            Grid1.transform.GetChild(2).gameObject.SetActive(false);
            Grid1.transform.GetChild(3).gameObject.SetActive(false);
            Grid1.transform.GetChild(4).gameObject.SetActive(false);
            Grid1.transform.GetChild(5).gameObject.SetActive(true);
        }
    }
    public void Toping(int itemNumber)
    {
        // The clicked button is the current selection, and the sprite of its Image is the item
        // copied onto the pet.
        GameObject obj = EventSystem.current.currentSelectedGameObject;
        if (category == 1)
        {
            // itemNumber must be above zero for Update to count this slot as filled.
            GameManager.Instance.ManagerPent = itemNumber;
            PlayerPrefs.SetInt("PentNumber", GameManager.Instance.ManagerPent);
            // Find returns only active objects, so the named clothing sprites must be active;
            // setting alpha to 1 makes a hidden slot visible.
            GameObject.Find("trouser").GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
            GameObject.Find("trouser").GetComponent<SpriteRenderer>().sprite = obj.GetComponent<Image>().sprite;
        }
        else if (category == 2)
        {
            GameManager.Instance.ManagerShirt = itemNumber;
            PlayerPrefs.SetInt("ManagerShirtNumber", GameManager.Instance.ManagerShirt);
            GameObject.Find("shirt").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("shirt").GetComponent<SpriteRenderer>().sprite = obj.GetComponent<Image>().sprite;
           

           
            // Picking a shirt swaps the mouth to expression 0 without touching the Animator flags.
            Clothes.transform.parent.gameObject.transform.GetChild(1).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Mouthexpression[0];
        }
        else if (category == 3)
        {
            GameManager.Instance.ManagerCap = itemNumber;
            PlayerPrefs.SetInt("ManagerCapNumber", GameManager.Instance.ManagerCap);
            GameObject.Find("Cap").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Cap").GetComponent<SpriteRenderer>().sprite = obj.GetComponent<Image>().sprite;
            
        }
        else if (category == 4)
        {
            GameManager.Instance.ManagerGlasses = itemNumber;
            PlayerPrefs.SetInt("ManagerGlassesNumber", GameManager.Instance.ManagerGlasses);
            // Glasses set excited and clear jumping, while shoes and scarf set these flags their
            // own way, so the last category picked decides the pose.
            Clothes.transform.parent.gameObject.GetComponent<Animator>().SetBool("excited",true);
            Clothes.transform.parent.gameObject.GetComponent<Animator>().SetBool("jumping",false);
            Clothes.transform.parent.gameObject.transform.GetChild(1).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Mouthexpression[1];
            GameObject.Find("Glasses").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Glasses").GetComponent<SpriteRenderer>().sprite = obj.GetComponent<Image>().sprite;
           
        }
        else if (category == 5)
        {
            Clothes.transform.parent.gameObject.GetComponent<Animator>().SetBool("excited", false);
            Clothes.transform.parent.gameObject.GetComponent<Animator>().SetBool("jumping", true);
            GameManager.Instance.ManagerShoe = itemNumber;
            PlayerPrefs.SetInt("ManagerShoeNumber", GameManager.Instance.ManagerShoe);
            GameObject.Find("RightShoe").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("RightShoe").GetComponent<SpriteRenderer>().sprite = obj.GetComponent<Image>().sprite;

            // The left shoe gets the same sprite as the right, so one button dresses both feet.
            GameObject.Find("LeftShoe").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("LeftShoe").GetComponent<SpriteRenderer>().sprite = obj.GetComponent<Image>().sprite;
            Clothes.transform.parent.gameObject.transform.GetChild(1).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Mouthexpression[3];
        }
        else if (category == 6)
        {
            // The scarf clears both Animator flags, leaving neither excited nor jumping set.
            Clothes.transform.parent.gameObject.GetComponent<Animator>().SetBool("excited",false);
            Clothes.transform.parent.gameObject.GetComponent<Animator>().SetBool("jumping", false);
            GameManager.Instance.ManagerScarf = itemNumber;
            PlayerPrefs.SetInt("ManagerScarfNumber", GameManager.Instance.ManagerScarf);
            GameObject.Find("Scarfed").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Scarfed").GetComponent<SpriteRenderer>().sprite = obj.GetComponent<Image>().sprite;
            Clothes.transform.parent.gameObject.transform.GetChild(1).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Mouthexpression[2];
        }

    }
    public void NextBtn()
    {
        // SelectionEvent enables every ButtonN whose PlayerPrefs value is 1, so this unlocks the
        // third level button there.
        PlayerPrefs.SetInt("Button3", 1);
        // Build index 2, the same scene SelectionOfPets loads.
        SceneManager.LoadScene(2);
    }
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;   

        // Fires at most once per scene load because of check2; every clothing count must be above
        // 0, so an itemNumber of 0 or below never completes the set.
        if (GameManager.Instance.ManagerPent > 0 && GameManager.Instance.ManagerShirt > 0 && GameManager.Instance.ManagerCap > 0 && GameManager.Instance.ManagerGlasses > 0 && GameManager.Instance.ManagerShoe > 0 && GameManager.Instance.ManagerScarf > 0 && check2 == false)
        {
            check2 = true;
            NextButton.SetActive(true);
            // Front1 and Pr1 must be active scene objects with an AudioSource and a
            // ParticleSystem, since Find skips inactive ones.
            GameObject.Find("Front1").GetComponent<AudioSource>().Play();
            GameObject.Find("Pr1").GetComponent<ParticleSystem>().Play();
        }
    }
}
