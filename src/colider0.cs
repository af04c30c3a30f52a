/*
 * Runs a three-box gift-opening scene. Start shows one background and dresses the selected animal
 * with sprites picked by indices stored on GameManager.Instance. Update hit-tests each left click
 * against the boxes, the gifts and the carton, in a fixed priority order. A box tap chains tweens
 * that throw two of its children aside, release its gift, slide the box away and then activate the
 * next box under the arrow. Tapping Gift3 shows the Next, Home and Rate buttons and drops the
 * carton. Colliders are switched off while a tween runs and back on in its completion callback, so
 * a repeat tap cannot restart an animation midway.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameAppl;
using UnityEngine.SceneManagement;



public class colider0 : MonoBehaviour
{
    /// <summary>
    /// Box1 is the first box to be tapped; Box2 and Box3 are activated only after the box before
    /// them has slid off. Each GiftN is a child of its box until the box's tween chain unparents
    /// it.
    /// </summary>
    public GameObject Box1;
    public GameObject Gift1;
    public GameObject Box2;
    public GameObject Gift2;
    public GameObject Box3;
    public GameObject Gift3;
    /// <summary>
    /// The carton's collider is enabled only after it has dropped onto Gift3 and been unparented.
    /// </summary>
    public GameObject carton;
    /// <summary>
    /// Child 0's sprite alpha is set to 0 to hide the arrow and to 1 to show it again; the arrow is
    /// placed one unit above the current box.
    /// </summary>
    public GameObject Arrow;

    /// <summary>
    /// These objects are activated only when Gift3 is tapped.
    /// </summary>
    public GameObject Next,Home,Rate;
    /// <summary>
    /// Start activates at most one of these. Box3's tween chain later reads which one is active to
    /// choose where its child lands.
    /// </summary>
    public GameObject bg1, bg2, bg3, bg4;

    /// <summary>
    /// Each list is indexed directly by a GameManager value, so every stored index must be below
    /// the list's Count or Start throws.
    /// </summary>
    public List<Sprite> pentList = new List<Sprite>();
    public List<Sprite> shirtList = new List<Sprite>();
    public List<Sprite> GlassesList = new List<Sprite>();
    public List<Sprite> ScarfList = new List<Sprite>();
    public List<Sprite> shoeList = new List<Sprite>();
    public List<Sprite> CapList = new List<Sprite>();

    // Start is called before the first frame update
    void Start()
    {
        Arrow.transform.position = new Vector3(Box1.transform.position.x, Box1.transform.position.y+1, Box1.transform.position.z);
        // 3/2f is float division, so the aspect is 1.5 rather than an integer 1.
        Camera.main.aspect = 3/2f;
        // A selection outside 1 to 4 leaves every background off. Box3's chain then matches no
        // branch and never releases Gift3.
        if (GameManager.Instance.ManagerPetSelection == 1)
        {
            bg1.SetActive(true);
        }
        else if (GameManager.Instance.ManagerPetSelection == 2)
        {
            bg2.SetActive(true);
        }
        else if (GameManager.Instance.ManagerPetSelection == 3)
        {
            bg3.SetActive(true);
        }
        else if (GameManager.Instance.ManagerPetSelection == 4)
        {
            bg4.SetActive(true);
        }

        // The object name is built from the selection, so selection 2 looks up "Animal2".
        // GameObject.Find only returns active objects, and a null result throws here. The child
        // indices must match that object's hierarchy: 1 for pentList, 2 for shirtList and 0/1/5
        // for CapList.
        GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().sprite = pentList[GameManager.Instance.ManagerPent];
        GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite = shirtList[GameManager.Instance.ManagerShirt];
        GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(0).gameObject.
            transform.GetChild(1).gameObject.transform.GetChild(5).gameObject.GetComponent<SpriteRenderer>().sprite = CapList[GameManager.Instance.ManagerCap];
        // Log the names of child 0 and its child 1, which form the path used for the cap and
        // glasses sprites.
        print("   "+GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(0).transform.name);
        print("   "+GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(0).transform.GetChild(1).transform.name);
        GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(0).GetChild(1).GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = GlassesList[GameManager.Instance.ManagerGlasses];


        // Children 3 and 4 both get the same shoeList sprite.
        GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = shoeList[GameManager.Instance.ManagerShoe];
        GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().sprite = shoeList[GameManager.Instance.ManagerShoe];

        GameObject.Find("Animal" + GameManager.Instance.ManagerPetSelection).transform.GetChild(5).gameObject.GetComponent<SpriteRenderer>().sprite = ScarfList[GameManager.Instance.ManagerScarf];
    }
    public void NextBtnCalling()
    {
        SceneManager.LoadScene(1);
    }
    public void RateusCalling()
    {
        print("rate");
        TsAdsManager.RateUs();
    }
    /// <summary>
    /// DeleteAll wipes every PlayerPrefs key, not just this scene's values, before loading scene 0.
    /// </summary>
    public void HomeCalling()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(0);
        
    }

    // Update is called once per frame
    void Update()
    {
        // The landscape orientation is reapplied on every frame, not once.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // ScreenToWorldPoint keeps the camera's z, so z is set to 0 to test the point in the plane
        // of the 2D colliders.
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        point.z = 0.0f;
        // Because the checks form an else-if chain, a click acts on only the first target that
        // contains it, in the order Box1, Gift1, Box2, Gift2, Box3, Gift3, carton.
        if (Input.GetMouseButtonDown(0))
        {
            print("a");
            if (Box1.GetComponent<BoxCollider2D>().bounds.Contains(point))
            {
                Arrow.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
                GameObject.Find("btn").GetComponent<AudioSource>().Play();
                // The shared Pr3 particle system is moved one unit above the tapped box before it
                // plays.
                GameObject.Find("Pr3").transform.position = new Vector3 (Box1.transform.position.x, Box1.transform.position.y+1, Box1.transform.position.z);
                GameObject.Find("Pr3").GetComponent<ParticleSystem>().Play();
                print("ac");
                // Disabling the box collider here keeps further clicks from restarting the chain.
                // Nothing in this chain turns it back on.
                Box1.transform.GetComponent<BoxCollider2D>().enabled = false;
                // Child 1 jumps to local (-2.059, -0.639) over 1 s. Child 2 then rises 1 unit in
                // 0.5 s and jumps to (2.4, -0.69). After that Gift1 is released and the box slides
                // 5 units left over 1 s with a bounce ease.
                Box1.transform.GetChild(1).transform.DOLocalJump(new Vector3(-2.059f,-0.639f,0),2,1,1).OnComplete(()=> { 
                    Box1.transform.GetChild(2).transform.DOLocalMoveY(Box1.transform.GetChild(2).transform.localPosition.y+1, 0.5f).OnComplete(() => {
                        Box1.transform.GetChild(2).transform.DOLocalJump(new Vector3(2.4f, -0.69f, 0), 2, 1, 1).OnComplete(() => {
                            // The gift is unparented before the box moves, so it stays behind
                            // instead of sliding away with the box.
                            Gift1.transform.parent = null;
                            Gift1.GetComponent<BoxCollider2D>().enabled = true;
                            Box1.transform.DOMoveX(Box1.transform.position.x - 5,1).SetEase(Ease.InOutBounce).OnComplete(() => {
                                Box2.SetActive(true);
                                Arrow.transform.position = new Vector3(Box2.transform.position.x, Box2.transform.position.y+1, Box2.transform.position.z);
                                Arrow.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
                            });

                        });
                        
                        });
                });
              
            }
            else if (Gift1.GetComponent<BoxCollider2D>().bounds.Contains(point))
            {
                // The start position is saved before the tween. The gift walks 6 units right over
                // 5 s with its Animator on, then snaps back, stops animating and can be tapped
                // again.
                Gift1.GetComponent<BoxCollider2D>().enabled = false;
                Vector3 pos = Gift1.transform.position;
                Gift1.GetComponent<Animator>().enabled = true;
                Gift1.transform.DOMoveX(Gift1.transform.position.x+6, 5).SetEase(Ease.Linear).OnComplete(()=> {
                    Gift1.GetComponent<BoxCollider2D>().enabled = true;
                    Gift1.transform.position = pos;
                    Gift1.GetComponent<Animator>().enabled = false;
                });
            }
            else if (Box2.GetComponent<BoxCollider2D>().bounds.Contains(point))
            {
                Arrow.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
                GameObject.Find("btn").GetComponent<AudioSource>().Play();
                GameObject.Find("Pr3").transform.position = new Vector3 (Box2.transform.position.x, Box2.transform.position.y+1, Box2.transform.position.z);
                GameObject.Find("Pr3").GetComponent<ParticleSystem>().Play();
                Box2.transform.GetComponent<BoxCollider2D>().enabled = false;

                // This is the same sequence as Box1, but child 2 lands at y 0.22 and the slide
                // takes 0.45 s with a linear ease.
                Box2.transform.GetChild(1).transform.DOLocalJump(new Vector3(-2.059f, -0.639f, 0), 2, 1, 1).OnComplete(() => {
                    Box2.transform.GetChild(2).transform.DOLocalMoveY(Box2.transform.GetChild(2).transform.localPosition.y + 1, 0.5f).OnComplete(() => {
                        Box2.transform.GetChild(2).transform.DOLocalJump(new Vector3(2.4f, 0.22f, 0), 2, 1, 1).OnComplete(() => {
                            Gift2.transform.parent = null;
                            Gift2.GetComponent<BoxCollider2D>().enabled = true;
                            Box2.transform.DOMoveX(Box2.transform.position.x-5, 0.45f).SetEase(Ease.Linear).OnComplete(() => {
                                Box3.SetActive(true);
                                Arrow.transform.position = new Vector3(Box3.transform.position.x, Box3.transform.position.y+1, Box3.transform.position.z);
                                Arrow.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);

                            });

                        });

                    });
                });
            }
            else if (Gift2.GetComponent<BoxCollider2D>().bounds.Contains(point))
            {
                // Only Gift2's tap also plays the "part" particle system.
                GameObject.Find("part").GetComponent<ParticleSystem>().Play();
                Gift2.GetComponent<BoxCollider2D>().enabled = false;
                Vector3 pos = Gift2.transform.position;
                Gift2.GetComponent<Animator>().enabled = true;
                Gift2.transform.DOMoveX(Gift2.transform.position.x + 6, 5).SetEase(Ease.Linear).OnComplete(() => {
                    Gift2.GetComponent<BoxCollider2D>().enabled = true;
                    Gift2.transform.position = pos;
                    Gift2.GetComponent<Animator>().enabled = false;
                });
            }
            else if (Box3.GetComponent<BoxCollider2D>().bounds.Contains(point))
            {
                Arrow.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color=new Color(1,1,1,0);
                GameObject.Find("btn").GetComponent<AudioSource>().Play();
                GameObject.Find("Pr3").transform.position = new Vector3(Box3.transform.position.x, Box3.transform.position.y+1, Box3.transform.position.z);
                GameObject.Find("Pr3").GetComponent<ParticleSystem>().Play();

                Box3.transform.GetComponent<BoxCollider2D>().enabled = false;
                Box3.transform.GetChild(1).transform.DOLocalJump(new Vector3(-2.059f, -0.639f, 0), 2, 1, 1).OnComplete(() => {
                    // Child 2 rises only 0.5 units here, and no next box or arrow follows this
                    // chain, so the arrow stays hidden.
                    Box3.transform.GetChild(2).transform.DOLocalMoveY(Box3.transform.GetChild(2).transform.localPosition.y + 0.5f, 0.5f).OnComplete(() => {
                        
                        // With bg1 active, child 2 lands at (4.08, 1.23). With bg2, bg3 or bg4
                        // active, it lands at (2.25, 0.05).
                        if (bg1.activeSelf)
                        {
                            Box3.transform.GetChild(2).transform.DOLocalJump(new Vector3(4.08f, 1.23f, 0), 2, 1, 1).OnComplete(() => {
                                Gift3.transform.parent = null;
                                Gift3.GetComponent<BoxCollider2D>().enabled = true;
                                Box3.transform.DOMoveX(Box3.transform.position.x-5, 0.5f).SetEase(Ease.Linear);
                            });
                        }
                        else if (bg2.activeSelf)
                        {
                            Box3.transform.GetChild(2).transform.DOLocalJump(new Vector3(2.25f, 0.05f, 0), 2, 1, 1).OnComplete(() => {
                                Gift3.transform.parent = null;
                                Gift3.GetComponent<BoxCollider2D>().enabled = true;
                                Box3.transform.DOMoveX(Box3.transform.position.x - 5, 0.5f).SetEase(Ease.Linear);  
                            });
                        }

                        else if (bg3.activeSelf)
                        {
                            Box3.transform.GetChild(2).transform.DOLocalJump(new Vector3(2.25f, 0.05f, 0), 2, 1, 1).OnComplete(() => {
                                Gift3.transform.parent = null;
                                Gift3.GetComponent<BoxCollider2D>().enabled = true;
                                Box3.transform.DOMoveX(Box3.transform.position.x - 5, 0.5f).SetEase(Ease.Linear);
                            });
                        }
                        else if (bg4.activeSelf)
                        {
                            Box3.transform.GetChild(2).transform.DOLocalJump(new Vector3(2.25f, 0.05f, 0), 2, 1, 1).OnComplete(() => {
                                Gift3.transform.parent = null;
                                Gift3.GetComponent<BoxCollider2D>().enabled = true;
                                Box3.transform.DOMoveX(Box3.transform.position.x - 5, 0.5f).SetEase(Ease.Linear);
                            });
                        }
                    });
                });
            }
            else if (Gift3.GetComponent<BoxCollider2D>().bounds.Contains(point))
            {
                // Gift3's collider is never re-enabled, so this step runs once. Child 4 is faded
                // out and child 2 is made fully opaque.
                Gift3.GetComponent<BoxCollider2D>().enabled = false;
                Gift3.transform.GetChild(4).GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
                Gift3.transform.GetChild(2).GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
                // Ad display is delegated to TsAdsManager before the end buttons are shown.
                TsAdsManager.ShowChartboost();
                print("chartboost");
                Next.SetActive(true);
                Home.SetActive(true);
                Rate.SetActive(true);
                GameObject.Find("Rain1").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Rain2").GetComponent<ParticleSystem>().Play();


                // The carton drops to 0.1 units above Gift3's y in 0.5 s. Only after it lands is
                // it unparented and made tappable.
                carton.transform.DOMoveY(Gift3.transform.position.y + 0.1f, 0.5f).SetEase(Ease.Linear).OnComplete(()=> {
                    carton.transform.parent = null;
                    carton.GetComponent<BoxCollider2D>().enabled = true;
                });
               
            }
            else if (carton.GetComponent<BoxCollider2D>().bounds.Contains(point))
            {
                carton.GetComponent<BoxCollider2D>().enabled = false;
                // DORotate sets absolute angles, so the carton swings to 10°, then to -5°, then
                // back to 0°, 0.1 s each. Its collider comes back after about 0.3 s.
                carton.transform.DORotate(new Vector3(0,0,10), 0.1f).OnComplete(()=> {
                    carton.transform.DORotate(new Vector3(0, 0, -5), 0.1f).OnComplete(()=> {
                        carton.transform.DORotate(new Vector3(0, 0, 0), 0.1f).OnComplete(()=> {
                            carton.GetComponent<BoxCollider2D>().enabled = true;
                        });
                    });
                });
            }
        }
    }
}
