/*
 * GameManager.Instance.p1 is the shared running flag. Start sets p1 and schedules step2 one second
 * later. step2 calls Step1 only while p1 holds, and Step1 clones a random Objs entry at point's
 * height with x between -3.89 and 3.89, then schedules step2 again. NextBtn stores Button4 as 1
 * and loads scene 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Balloon mini-game: balloons rise from random x positions once per second while p1 is true, and
/// popping them fills the bar until it reaches its top height.
/// </summary>
public class BallonMiniGame : MonoBehaviour
{
    public GameObject FillingBar;
    public List<GameObject> Objs;
    public GameObject point;
    public GameObject Next;

    void Start()
    {
        Camera.main.aspect = 1.5f;
        GameManager.Instance.p1 = true;
        // step2 is invoked by its name, so this string must match the method's name.
        Invoke("step2", 1f);
    }

    public void Step1()
    {
        GameObject ob = Instantiate(Objs[Random.Range(0, Objs.Count)], point.transform.position, Quaternion.identity);
        ob.transform.position = new Vector3(Random.Range(-3.89f, 3.89f), ob.transform.position.y, 0f);
        Invoke("step2", 1f);
    }

    public void step2()
    {
        if (GameManager.Instance.p1)
        {
            Step1();
        }
    }

    public void IncrementOFBar()
    {
        if (GameManager.Instance.p1)
        {
            // The check comes before the step, so the bar can pass the top: from 0 it rises in
            // steps of 0.5 to 4.5, and one more step gives 5.0, which Update then treats as full.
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
        PlayerPrefs.SetInt("Button4", 1);
        SceneManager.LoadScene(2);
    }

    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Once full, p1 is cleared so spawning and bar changes stop.
        if (GameManager.Instance.p1)
        {
            if (FillingBar.GetComponent<SpriteRenderer>().size.y >= 4.943165f)
            {
                GameManager.Instance.p1 = false;
                Next.SetActive(true);
            }
        }
    }
}
