/*
 * Drives a cake-stacking round. After a two-second popup, one random piece spawns and swings
 * sideways. A click while GameManager.Instance.p1 is true drops it, and Colider1 on the table or
 * on stacked pieces counts the landing and spawns the next piece. p1 allows one drop per piece,
 * and LevelFail stays true only while the round should keep spawning.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class CakeTowerMiniGame : MonoBehaviour
{

    public List<GameObject> Objs;
    public GameObject point;
    public GameObject Cake;
    public GameObject LevelComplete;
    public GameObject LevelFail;
    public GameObject popup;

    void Start()
    {
        Camera.main.aspect = 1.5f;
        GameManager.Instance.p1 = false;
        GameManager.Instance.LevelFail = true;
        GameManager.Instance.Coins = 0;
        GameManager.Instance.counter = 0;
       
        popup.SetActive(true);
        Invoke("Step",2f);
    }
    void Step()
    {
        popup.SetActive(false);
        GameManager.Instance.p1 = true;
        Step1();
    }

    public void Step1()
    {
        // Objs needs at least three entries. Keeping the new piece in Cake lets Update drop the
        // latest one.
        Cake = Instantiate(Objs[UnityEngine.Random.Range(0, 3)], point.transform.position, Quaternion.identity);

        Cake.transform.position = new Vector3(UnityEngine.Random.Range(-3f, 3f), Cake.transform.position.y, 0f);
    }
    public void Replay()
    {
        GameManager.Instance.Coins = 0;
        SceneManager.LoadScene(4);
    }

    public void Next()
    {
        PlayerPrefs.SetInt("Button2",1);
        SceneManager.LoadScene(2);
    }

    public void LevelCompleteCalling()
    {
        // The two result panels exclude each other: each is shown only when the other is not
        // already active.
        if (!LevelFail.activeSelf)
        {
            LevelComplete.SetActive(true);
        }
        GameObject.Find("Front5").GetComponent<AudioSource>().Play();
        GameObject.Find("Prt2").GetComponent<ParticleSystem>().Play();
    }
    public void LevelFailCalling()
    {
        if (!LevelComplete.activeSelf)
        {
            LevelFail.SetActive(true);
        }
    }
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePosition.z = 0;
        if (Input.GetMouseButtonDown(0) && GameManager.Instance.p1)
        {
           
           
                GameManager.Instance.p1 = false;
                print("Cake");
                // Stops the sideways tween so that gravity alone moves the piece.
                Cake.transform.DOKill();
                Cake.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
            
        }
    }
}
