/*
 * Moves a balloon up and lets a click pop it. Outside the scene named CuttingCake, it rises 10
 * units over three seconds; if never clicked, it destroys itself and lowers the BallonMiniGame
 * bar. Each balloon checks clicks in its own Update.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GeneratingBalons : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "CuttingCake")
        {
           
        }
        else
        {
        gameObject.transform.DOMoveY(gameObject.transform.position.y + 10f, 3f).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(gameObject);
                GameObject.Find("bg").GetComponent<BallonMiniGame>().DecrementOFBar();
            }
                );
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePosition.z = 0;
        if (Input.GetMouseButtonDown(0))
        {
            // bounds is the collider's axis-aligned box, so clicks near the polygon but outside
            // its shape still count.
            if (gameObject.GetComponent<PolygonCollider2D>().bounds.Contains(mousePosition))
            {
                GameObject.Find("Explosion").transform.position = gameObject.transform.position;
                // Killing the tween first means its OnComplete never runs, so a popped balloon is
                // not also counted as missed.
                gameObject.transform.DOKill();
                Destroy(gameObject);
                GameObject.Find("Explosion").GetComponent<ParticleSystem>().Play();
                GameObject.Find("ExpSound").GetComponent<AudioSource>().Play();
                if (SceneManager.GetActiveScene().name== "CuttingCake")
                {

                }
                else if(gameObject.tag == "Dirty")
                {
                    GameObject.Find("bg").GetComponent<BallonMiniGame>().DecrementOFBar();
                }
                else
                {
                    GameObject.Find("bg").GetComponent<BallonMiniGame>().IncrementOFBar();

                }
            }
        }
    }
}
