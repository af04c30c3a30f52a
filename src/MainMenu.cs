/*
 * Handles the main menu. It resets the shared selection values to 1, opens the next scene, and
 * shows a quit-confirmation box or a privacy-policy panel. The check flag decides whether Escape
 * can open the quit box. It is cleared while either overlay is open and set again when that
 * overlay closes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
public class MainMenu : MonoBehaviour {

	public GameObject box;
	public GameObject play;
	public GameObject rate;
	public GameObject Yes;
	public GameObject No;
	public GameObject Policy;
	public GameObject CloseBtns;
	public GameObject txt;
	public bool check=true;
	void Start () {
		
		Camera.main.aspect = 1.5f;

		GameManager.Instance.ManagerMidLayer = 1;
		GameManager.Instance.ManagerBaseLayer = 1;
		GameManager.Instance.ManagerTopLayer = 1;
		GameManager.Instance.ManagerCandles = 1;
		GameManager.Instance.ManagerProps = 1;
		GameManager.Instance.ManagerCandies = 1;
		GameManager.Instance.ManagerPent = 1;
        GameManager.Instance.ManagerShirt = 1;
        GameManager.Instance.ManagerGlasses = 1;
        GameManager.Instance.ManagerShoe = 1;
        GameManager.Instance.ManagerCap = 1;
        GameManager.Instance.ManagerScarf = 1;
		GameManager.Instance.ManagerPetSelection = 1;
		check = true;
		// The title text drops into place with a bounce.
		txt.transform.DOMove (new Vector3 (-2.47f, 1.18f, 0), 0.5f).SetEase (Ease.OutBounce);
	}
	public void rate_us()
	{	
		print ("rate");
	   TsAdsManager.RateUs();
	}

	public void loadscene()
	{
        // Both buttons are disabled before loading, so a second tap during the load does nothing.
        play.GetComponent<Button>().enabled = false;
        print("loadscene");
        rate.GetComponent<Button>().enabled = false;
        // Scene 1 is chosen by build index, so reordering the build list changes which scene
        // opens.
        SceneManager.LoadScene(1);
    }


	public void Noo()
	{
		box.SetActive (false);
		print("no");
		// Setting check back to true lets Escape open the quit box again.
		check = true;
		play.GetComponent<Button> ().enabled = true;
		rate.GetComponent<Button> ().enabled = true;
		play.GetComponent<Animator> ().enabled = true;
		rate.GetComponent<Animator> ().enabled = true;
	}
	public void Yess()
	{
		print("yes");
		Application.Quit ();
	}
	public void CloseBtn()
	{

		Policy.SetActive (false);
		CloseBtns.SetActive (false);
		play.GetComponent<Button> ().enabled = true;
		rate.GetComponent<Button> ().enabled = true;
		check = true;
	}
	public void PrivacyPolicy()
	{

		Policy.SetActive (true);
		CloseBtns.SetActive (true);
		// Clearing check stops Escape from opening the quit box on top of the policy panel.
		check = false;
		play.GetComponent<Button> ().enabled = false;
		rate.GetComponent<Button> ().enabled = false;
	}
	// Update is called once per frame
	void Update () {
		// GetKeyUp fires once per release. Clearing check right away keeps holding or repeating
		// Escape from reopening the box.
		if (Input.GetKeyUp (KeyCode.Escape) && check) {
			check = false;
			box.SetActive (true);
			play.GetComponent<Button> ().enabled = false;
			rate.GetComponent<Button> ().enabled = false;
			play.GetComponent<Animator> ().enabled = false;
			rate.GetComponent<Animator> ().enabled = false;
		}
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
}
