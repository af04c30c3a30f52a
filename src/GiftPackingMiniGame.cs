/*
 * Runs a gift-wrapping mini-game. A random gift slides in and pulses. The player picks a cover
 * design, swipes its four flaps shut, then picks a ribbon and a card before the next scene loads.
 * A Next button drives the steps through the private counter, sliding the Grid panel in and out
 * and swapping which of its children is visible. Swipes over each flap are read in TouchY, and
 * each fold adds to GameManager.Instance.count. When that count reaches 4, step4 shows the ribbon
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using DG.Tweening;

public class GiftPackingMiniGame : MonoBehaviour {

	public List<GameObject> Gifts;
	public GameObject GiftPas;
	public GameObject Grid;
	public GameObject Right;
	public GameObject left;
	public GameObject top;
	public GameObject bottom;
	public GameObject Next;
	public GameObject Ribbon;
	public GameObject Card;
	public GameObject BoxCover;
	public List<Sprite> LeftCoverSprite;
	public List<Sprite> RightCoverSprite;
	public List<Sprite> TopCoverSprite;
	public List<Sprite> BottomCoverSprite;
	public List<Sprite> RibbonList;
	public List<Sprite> CardList;
	private int counter;
	private bool ismousemove;
	private bool top1;
	private bool bottom1;
	private bool right1;
	/// <summary>
	/// These per-flap flags start false. They are set true only when the first Next press finishes,
	/// so no flap can fold before then. Each fold clears its own flag, so every flap folds at most
	/// once.
	/// </summary>
	private bool left1;
	// Use this for initialization
	void Start () {
		
		Camera.main.aspect = 1.5f;
		counter = 0;
		GameManager.Instance.counter = 0;
		// The int overload of Random.Range excludes the upper bound, so this picks index 0, 1 or
		// 2, and Gifts needs at least three entries.
		GiftPas = Gifts[Random.Range(0, 3)];
		step1 ();
	}
	void step1 ()
	{
		GiftPas.transform.DOMove (new Vector3 (3.01f, -2.021f, 0), 0.5f).OnComplete (() => {
			// A scale loop of -1 repeats forever, which keeps the gift pulsing while it waits to
			// be dragged.
			GiftPas.transform.DOScale (new Vector3 (0.85f, 0.85f, 0), 0.5f).SetLoops(-1);
			GiftPas.AddComponent<Drag2>();
		});

	}
	public void step2 ()
	{
		GiftPas.transform.DOMove (new Vector3 (-0.27f, 0.33f, 0), 0.5f).OnComplete (() => {
			BoxCover.transform.DOMove (new Vector3 (-0.08f, 0.05f, 0), 0.5f).OnComplete (() => {
				// Sorting order 7 puts the cover in front of the gift. The flaps are later raised
				// to 10 so they draw over the cover.
				BoxCover.GetComponent<SpriteRenderer>().sortingOrder = 7;
				Grid.transform.GetChild (0).gameObject.SetActive (true);

				Grid.transform.DOLocalMoveX (-431, 0.5f).OnComplete (() => {});
			});

		});

	}
	/// <summary>
	/// One index selects matching sprites from all four side lists, so each list needs an entry at
	/// coverNumber.
	/// </summary>
	public void ButtonOfcover (int coverNumber)
	{

		Right.GetComponent<SpriteRenderer> ().sprite = RightCoverSprite [coverNumber];
		left.GetComponent<SpriteRenderer> ().sprite = LeftCoverSprite [coverNumber];
		top.GetComponent<SpriteRenderer> ().sprite = TopCoverSprite [coverNumber];
		bottom.GetComponent<SpriteRenderer> ().sprite = BottomCoverSprite [coverNumber];
		Next.SetActive (true);
	}
	public void NextBtnCalling ()
	{
		Next.SetActive (false);
		// The counter decides the stage. On press 1 the panel hides and the flaps are enabled. On
		// press 2 the ribbon panel (child 1) is swapped for the card panel (child 2). On press 3
		// the panel hides and the next scene loads.
		counter++;
		if (counter == 1) {
			Grid.transform.DOLocalMoveX (-542, 0.5f).OnComplete (() => {
				Grid.transform.GetChild (0).gameObject.SetActive (false);
				top1 = true;
				bottom1 = true;
				right1 = true;
				left1 = true;
				for (int a=1; a<=4; a++) {
					GameObject.Find ("Ar" + a).transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				}
				Right.GetComponent<SpriteRenderer>().sortingOrder = 10;
				left.GetComponent<SpriteRenderer>().sortingOrder = 10;
				top.GetComponent<SpriteRenderer>().sortingOrder = 10;
				bottom.GetComponent<SpriteRenderer>().sortingOrder = 10;
			});
		}
		if (counter == 2) {
			Grid.transform.DOLocalMoveX (-542, 0.5f).OnComplete (() => {
				Grid.transform.GetChild (1).gameObject.SetActive (false);
				Grid.transform.GetChild (2).gameObject.SetActive (true);
				Grid.transform.DOLocalMoveX (-431, 0.5f).OnComplete (() => {});
			});
		}
		if (counter == 3) {
			Grid.transform.DOLocalMoveX (-542, 0.5f).OnComplete (() => {
				Grid.transform.GetChild (2).gameObject.SetActive (false);
				Next.SetActive (true);
			});
		}
		// The load happens in the same call as the slide-out started just above, so the scene
		// changes without waiting for that tween.
		if (counter == 3) {
			print ("loadscene");
			SceneManager.LoadScene (11);
		}
	}
	void step4 ()
	{
		// Only the fourth fold reaches this branch, because every fold adds exactly one to the
		// shared count before calling here.
		if (GameManager.Instance.count == 4) {
			print ("step4");
			// Clearing the press flag stops further swipe checks until the next mouse press.
			ismousemove = false;
			Grid.transform.GetChild (1).gameObject.SetActive (true);
			Grid.transform.DOLocalMoveX (-431, 0.5f).OnComplete (() => {});

		}
	}
	public void RibbonSelectionBtn(int ribbonNumber)
	{
		Ribbon.SetActive (true);
		Ribbon.GetComponent<SpriteRenderer> ().sprite = RibbonList [ribbonNumber];
		Next.SetActive (true);
	}
	public void CardSelectionBtn(int cardNumber)
	{
		Card.SetActive (true);
		Card.GetComponent<SpriteRenderer> ().sprite = CardList [cardNumber];
		Next.SetActive (true);
	}
	void Update ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		TouchY ();
	}
	private void TouchY()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		point.z = 0;
		// A press only arms the flag. Swipe checks start on the following frames while the button
		// or finger moves.
		if (Input.GetMouseButtonDown (0)) {

			ismousemove = true;
		} else if(ismousemove){
			// The flaps are tested in order: top, bottom, right, then left. The first one whose
			// bounds hold the pointer is the only one checked this frame, even if the swipe
			// direction does not match it.
			if (top.GetComponent<SpriteRenderer>().bounds.Contains(point)) {
				if (Swipe.Instance.IsSwiping(SwipeDirection.Down) && top1) {
					top1 = false;
					ismousemove = false;
					print ("up");
					// Alpha 0 hides the hint arrow for this flap. The loop in NextBtnCalling made
					// the arrows Ar1 to Ar4 visible.
					GameObject.Find ("Ar1").transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
					top.GetComponent<SpriteRenderer> ().flipY = true;
					GameObject.Find ("pageturn").GetComponent<AudioSource> ().Play ();
					top.transform.DOMove (new Vector3 (-0.09f, 0.64f, 0), 0.1f).OnComplete (() => {
						GameManager.Instance.count++;
						step4 ();
					});
				}
			} else if (bottom.GetComponent<SpriteRenderer>().bounds.Contains(point)) {
				if (Swipe.Instance.IsSwiping(SwipeDirection.Up) && bottom1) {
					print ("bottom");
					bottom1 = false;
					ismousemove = false;
					GameObject.Find ("Ar4").transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
					bottom.GetComponent<SpriteRenderer> ().flipY = true;
					GameObject.Find ("pageturn").GetComponent<AudioSource> ().Play ();
					bottom.transform.DOMove (new Vector3 (-0.09f, -0.52f, 0), 0.1f).OnComplete (() => {
						GameManager.Instance.count++;
						step4 ();
					});
				}
			} else if (Right.GetComponent<SpriteRenderer>().bounds.Contains(point)) {
				if (Swipe.Instance.IsSwiping(SwipeDirection.Left) && right1) {
					print ("bottom");
					right1 = false;
					ismousemove = false;
					GameObject.Find ("Ar2").transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
					Right.GetComponent<SpriteRenderer> ().flipX = true;
					GameObject.Find ("pageturn").GetComponent<AudioSource> ().Play ();
					Right.transform.DOMove (new Vector3 (0.484f, 0.06f, 0), 0.1f).OnComplete (() => {
						GameManager.Instance.count++;
						step4 ();
					});
				}
			} else if (left.GetComponent<SpriteRenderer>().bounds.Contains(point)) {
				if (Swipe.Instance.IsSwiping(SwipeDirection.Right) && left1) {
					print ("bottom");
					left1 = false;
					ismousemove = false;
					GameObject.Find ("Ar3").transform.GetChild (0).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
					left.GetComponent<SpriteRenderer> ().flipX = true;
					GameObject.Find ("pageturn").GetComponent<AudioSource> ().Play ();
					left.transform.DOMove (new Vector3 (-0.694f, 0.06f, 0), 0.1f).OnComplete (() => {
						GameManager.Instance.count++;
						step4 ();
					});
				}
		}
	}
	}
}
