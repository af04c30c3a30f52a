/*
 * Runs a falling-items round. After a two-second popup, a random prefab spawns at a random x every
 * second while GameManager.Instance.p1 is true. A sprite bar's height rises or falls by 0.5 as
 * Colider1 and GenerateCake report eaten or missed items. Update watches the height, and once it
 * reaches 4.943165 it clears p1, which stops both the spawn loop and any further bar changes.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BearCakeEating : MonoBehaviour
{
    public GameObject FillingBar;
    public List<GameObject> Objs;
    public GameObject point;
    public GameObject Next;
    public GameObject PopUp;
   
    private void Start()
    {
       Camera.main.aspect = 1.5f;

        GameManager.Instance.Coins = 0;
        PopUp.SetActive(true);
        Invoke("step", 2f);
    }


    void step()
    {
        PopUp.SetActive(false);
        Step1();

        GameManager.Instance.p1 = true;
    }

    public void Step1()
    {
        // Objs needs at least four entries, because Random.Range with ints excludes its upper
        // bound and so picks indexes 0 to 3.
        GameObject ob = Instantiate(Objs[UnityEngine.Random.Range(0, 4)], point.transform.position, Quaternion.identity);

        ob.transform.position = new Vector3(UnityEngine.Random.Range(-3.89f, 3.89f), ob.transform.position.y, 0f);

        // Step1 and step2 call each other through Invoke, which gives one spawn per second until
        // p1 becomes false.
        Invoke("step2", 1f);
    }
    public void step2()
    {
        if (GameManager.Instance.p1)
        {
            Step1();
        }
        else
        {
            print("gameover");
        }
    }
    public void IncrementOFBar()
    {
        if (GameManager.Instance.p1)
        {
            // Only the height before the step is checked, so a bar at 4.9 becomes 5.4, which
            // Update then treats as full.
            if (FillingBar.GetComponent<SpriteRenderer>().size.y <= 4.943165f)
            {
                FillingBar.GetComponent<SpriteRenderer>().size = new Vector2(FillingBar.GetComponent<SpriteRenderer>().size.x, FillingBar.GetComponent<SpriteRenderer>().size.y + 0.5f);
            }
        }
    }
    public void DecrementOFBar()
    {
        if (GameManager.Instance.p1)
        {
            if (FillingBar.GetComponent<SpriteRenderer>().size.y > 0)
            {
                FillingBar.GetComponent<SpriteRenderer>().size = new Vector2(FillingBar.GetComponent<SpriteRenderer>().size.x, FillingBar.GetComponent<SpriteRenderer>().size.y - 0.5f);
            }
        }
    }
    public void NextBtn()
    {
        PlayerPrefs.SetInt("Button5",1);
        SceneManager.LoadScene(2);
    }
    void Update()
    {

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (GameManager.Instance.p1)
        {
            // This block runs once, because clearing p1 below makes the outer check fail on later
            // frames. Removing the Bear's Drag2 ends dragging.
            if (FillingBar.GetComponent<SpriteRenderer>().size.y >= 4.943165f)
            {
                print("barcheck");
                Destroy(GameObject.Find("Bear").GetComponent<Drag2>());
                GameManager.Instance.p1 = false;
                Next.SetActive(true);
                GameObject.Find("Prt").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Front2").GetComponent<AudioSource>().Play();
            }
        }

    }
}
