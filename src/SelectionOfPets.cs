/*
 * Lets the player pick one of four pets: the choice is saved to GameManager and PlayerPrefs, all
 * pet buttons are locked, the chosen animal plays its selection animation, and scene 2 loads 1.5
 * seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectionOfPets : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Camera.main.aspect = 1.5f;
        

    }
    public void SelectPet(int petNumber)
    {
        print("petNumber : " + petNumber);
        GameManager.Instance.ManagerPetSelection = petNumber;
        PlayerPrefs.SetInt("ManagerPetSelectionNumber", GameManager.Instance.ManagerPetSelection);
        for (int i = 1; i <= 4; i++)
        {
            GameObject.Find("Button" + i).GetComponent<Button>().interactable = false;
        }
        GameObject.Find("Animal" + petNumber).transform.GetChild(0).GetComponent<Animator>().Play("SelcetionCharaterMovement");
        // Invoke looks NextFunc up by its name, so renaming the method stops the scene change.
        Invoke("NextFunc", 1.5f);
    }
    public void NextFunc()
    {
        SceneManager.LoadScene(2);

    }
    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape goes back to scene 0.
            Application.LoadLevel(0);
        }
    }
}
