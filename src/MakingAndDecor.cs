/*
 * Runs the cake-building screen. The player first picks base, middle and top layers, then candies,
 * props and candles. Both phases share cakenumbers: the tab methods set it, and the pick methods
 * read it to decide which slot a click fills. Update checks the shared GameManager values each
 * frame. Once all three layers are non-zero it shows the button that switches to decorating. Once
 * all three decorations are non-zero it shows the final Next button and plays a sound and
 * particles, once per phase.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class MakingAndDecor : MonoBehaviour
{
	public GameObject Grid;
	public GameObject Grid1;
	public GameObject CakeMakingButton;
	public GameObject CakeDecorButtons;
	public GameObject NextButtonForchangingItems;
	public GameObject NextButton;
	public GameObject CakeBottom;
	public GameObject CakeMiddle;
	public GameObject CakeTop;
	private int cakenumbers;
	/// <summary>
	/// Left at its default false, so the layer check in Update runs from the first frame.
	/// </summary>
	private bool check1;
	/// <summary>
	/// Starts true to keep the decoration check off until BtnForNextItems clears it.
	/// </summary>
	private bool check2=true;
	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = 1.5f;
		check2 = true;
		// Zeroed so the checks in Update wait for fresh picks. A pick of 0 would never count as
		// chosen.
		GameManager.Instance.ManagerBaseLayer = 0;
		GameManager.Instance.ManagerMidLayer = 0;
		GameManager.Instance.ManagerTopLayer = 0;
		GameManager.Instance.ManagerCandies = 0;
		GameManager.Instance.ManagerProps = 0;
		GameManager.Instance.ManagerCandles = 0;
	}

	public void CakeSelection (int tabNumber)
	{
		cakenumbers = tabNumber;
		// The panel jumps to x 572 and then tweens to 430, so it slides in again on every tab
		// press.
		Grid.transform.localPosition = new Vector3 (572, 0, 0);
		// Tab numbers other than 1 to 3 leave the children as they are but still reset and slide
		// the panel.
		if (tabNumber == 1) {
			Grid.transform.GetChild (0).gameObject.SetActive (true);
			Grid.transform.GetChild (1).gameObject.SetActive (false);
			Grid.transform.GetChild (2).gameObject.SetActive (false);
		} else if (tabNumber == 2) {
			Grid.transform.GetChild (0).gameObject.SetActive (false);
			Grid.transform.GetChild (1).gameObject.SetActive (true);
			Grid.transform.GetChild (2).gameObject.SetActive (false);
		} else if (tabNumber == 3) {
			Grid.transform.GetChild (0).gameObject.SetActive (false);
			Grid.transform.GetChild (1).gameObject.SetActive (false);
			Grid.transform.GetChild (2).gameObject.SetActive (true);
		}
		Grid.transform.DOLocalMove (new Vector3 (430, 0, 0), 0.5f).SetEase (Ease.Linear);
	}


	public void layers (int itemNumber)
	{
		// The sprite is copied from the clicked button's Image, so this must run from a UI click
		// on an object with an Image component.
		GameObject obj = EventSystem.current.currentSelectedGameObject;
		if (cakenumbers == 1) {
			
				GameManager.Instance.ManagerBaseLayer = itemNumber;
			PlayerPrefs.SetInt ("ManagerBaseLayerNumber", GameManager.Instance.ManagerBaseLayer);
			CakeBottom.SetActive (true);
			GameObject.Find ("cakeBottom").GetComponent<SpriteRenderer> ().sprite = obj.GetComponent<Image> ().sprite;
			// Revealing child 1 after a base pick, and child 2 after a middle pick, unlocks the
			// tabs one at a time.
			CakeMakingButton.transform.GetChild (1).gameObject.SetActive (true);
		}
		if (cakenumbers == 2) {
			 
				GameManager.Instance.ManagerMidLayer = itemNumber;
			PlayerPrefs.SetInt ("ManagerMidLayerNumber", GameManager.Instance.ManagerMidLayer);
			CakeMiddle.SetActive (true);
			GameObject.Find ("CakeMid").GetComponent<SpriteRenderer> ().sprite = obj.GetComponent<Image> ().sprite;
			CakeMakingButton.transform.GetChild (2).gameObject.SetActive (true);
		}
		if (cakenumbers == 3) {
			 
				GameManager.Instance.ManagerTopLayer = itemNumber;
			PlayerPrefs.SetInt ("ManagerTopLayerNumber", GameManager.Instance.ManagerTopLayer);
			CakeTop.SetActive (true);
			// GameObject.Find only returns active objects, so whatever has this name must be
			// active when the top layer is picked.
			GameObject.Find ("CakeTop").GetComponent<SpriteRenderer> ().sprite = obj.GetComponent<Image> ().sprite;
		}
	}
	public void BtnForNextItems()
	{
		NextButtonForchangingItems.SetActive (false);
		CakeMakingButton.SetActive (false);
		CakeDecorButtons.SetActive (true);
		Grid.SetActive (false);
		Grid1.SetActive (true);
		// Clearing check2 arms the decoration check in Update. The layer check stays done because
		// check1 is already true.
		check2 = false;
	}
	public void DecorSelection (int tabNumber)
	{
		cakenumbers = tabNumber;
		Grid1.transform.localPosition = new Vector3 (572, 0, 0);
		if (tabNumber == 1) {
			Grid1.transform.GetChild (0).gameObject.SetActive (true);
			Grid1.transform.GetChild (1).gameObject.SetActive (false);
			Grid1.transform.GetChild (2).gameObject.SetActive (false);
		} else if (tabNumber == 2) {
			Grid1.transform.GetChild (0).gameObject.SetActive (false);
			Grid1.transform.GetChild (1).gameObject.SetActive (true);
			Grid1.transform.GetChild (2).gameObject.SetActive (false);
		} else if (tabNumber == 3) {
			Grid1.transform.GetChild (0).gameObject.SetActive (false);
			Grid1.transform.GetChild (1).gameObject.SetActive (false);
			Grid1.transform.GetChild (2).gameObject.SetActive (true);
		}
		Grid1.transform.DOLocalMove (new Vector3 (430, 0, 0), 0.5f).SetEase (Ease.Linear);
	}
	public void Toping (int itemNumber)
	{
		GameObject obj = EventSystem.current.currentSelectedGameObject;
		if (cakenumbers == 1) {
			GameManager.Instance.ManagerCandies = itemNumber;
			PlayerPrefs.SetInt ("ManagerCandiesNumber", GameManager.Instance.ManagerCandies);
			// Fills the nine objects ForCandies1 to ForCandies9 with the same sprite. Each one
			// must exist and be active, or the Find returns null.
			for (int a=1; a<=9; a++) {
				GameObject.Find ("ForCandies" + a).GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("ForCandies" + a).GetComponent <SpriteRenderer> ().sprite = obj.GetComponent<Image> ().sprite;
			}
		}
		if (cakenumbers == 2) {
			
				// Unlike the layer and candy picks, props and candles are kept only in GameManager
				// and are not written to PlayerPrefs.
				GameManager.Instance.ManagerProps = itemNumber;
			GameObject.Find ("ForProps").GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("ForProps").GetComponent <SpriteRenderer> ().sprite = obj.GetComponent<Image> ().sprite;
		}
		if (cakenumbers == 3) {
		
				GameManager.Instance.ManagerCandles = itemNumber;
			for (int a=1; a<=4; a++) {
				GameObject.Find ("ForCandles" + a).GetComponent <SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("ForCandles" + a).GetComponent <SpriteRenderer> ().sprite = obj.GetComponent<Image> ().sprite;
			}
		}
	}
	public void NextBTNCalling()
	{
		// Level 4 is a build index.
		Application.LoadLevel (4);
	}
	void Update ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (!check1) {
			
			// A value of 1 from a tab button's argument counts as chosen, since the test is only
			// greater than 0.
			if (GameManager.Instance.ManagerBaseLayer > 0 && GameManager.Instance.ManagerMidLayer > 0 && GameManager.Instance.ManagerTopLayer > 0) {
				check1 = true;
				NextButtonForchangingItems.SetActive (true);
			}
		}
		if (!check2) 
		{
			
			if (GameManager.Instance.ManagerCandies > 0 && GameManager.Instance.ManagerProps > 0 && GameManager.Instance.ManagerCandles > 0) {
				check2 = true;
				NextButton.SetActive (true);
				// Front1 and Pr1 are looked up by name at this moment, so both must be active when
				// the last decoration is chosen.
				GameObject.Find ("Front1").GetComponent <AudioSource>().Play();
				GameObject.Find ("Pr1").GetComponent <ParticleSystem>().Play();
			}
		}
	}
}
