/*
 * Handles collisions for several objects and picks its behaviour from its own name or tag. In the
 * eating game, the "mouth" trigger eats items and moves the BearCakeEating bar. In the
 * cake-cutting scene, "Mouth" swallows a cake piece and "towel" wipes splashes until CuttingCake
 * shows its next button. In the tower game, a "mouth" collider ends the round, while each "table"
 * piece scores a landed cake, turns it into another table with its own Colider1, and schedules the
 * next spawn.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Colider1 : MonoBehaviour
{
    void Start()
    {

    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (gameObject.name == "mouth")
        {
            print(gameObject);
            if (other.gameObject.tag == "EatAbleCake" || other.gameObject.tag == "Dirty")
            {
                print(other.gameObject);
                Destroy(other.gameObject);
                GameObject.Find("Eating").GetComponent<AudioSource>().Play();
                // Destroy is deferred until the end of the frame, so the eaten object's tag can
                // still be read here.
                if (other.gameObject.tag == "Dirty")
                {
                    GameObject.Find("bg").GetComponent<BearCakeEating>().DecrementOFBar();
                }
                else
                {
                    GameObject.Find("bg").GetComponent<BearCakeEating>().IncrementOFBar();
                }
            }
        }
        else if (gameObject.name == "Mouth")
        {
            if (other.gameObject.tag == "CakeEat")
            {
                GameObject.Find("Ar2").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                GameObject.Find("Ar3").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                GameObject.Find("Ar4").transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                // Freezes the piece and removes its Drag3 so it can no longer be moved while it
                // shrinks into the mouth.
                other.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0f;
                other.gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
                Destroy(other.gameObject.GetComponent<Drag3>());
                other.gameObject.transform.position = gameObject.transform.position;
                gameObject.GetComponent<Animator>().Rebind();
                gameObject.GetComponent<Animator>().enabled = true;
                // After the 1.5 second shrink, the mouth's first child is shown and made
                // collidable. Two sprites under the mouth's grandparent take
                // cr1[ManagerPetSelection], and the towel grows in for the wiping step.
                other.gameObject.transform.DOScale(new Vector3(0f, 0f, 0f), 1.5f).OnComplete(() =>
                {
                    gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                    gameObject.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
                    gameObject.transform.parent.transform.parent.gameObject.transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().sprite = Camera.main.GetComponent<CuttingCake>().cr1[GameManager.Instance.ManagerPetSelection];
                    gameObject.transform.parent.transform.parent.gameObject.transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().sprite = Camera.main.GetComponent<CuttingCake>().cr1[GameManager.Instance.ManagerPetSelection];
                    GameObject.Find("towel").transform.DOScale(new Vector3(0.5f, 0.5f, 0.5f), 1f);
                }
                );
            }
        }
        else if (gameObject.name == "towel")
        {
            print("towel");
            if (other.gameObject.tag == "splas")
            {
                print("splasj");
                // Each entry takes 0.05 off the splash alpha, so from full alpha about twenty
                // entries fade it out and the next one reaches the else branch.
                if (other.gameObject.GetComponent<SpriteRenderer>().color.a > 0f)
                {
                    other.gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, other.gameObject.GetComponent<SpriteRenderer>().color.a - 0.05f);
                }
                else
                {
                    // Disabling the collider stops further entries from this splash, so
                    // NextBtnActivation runs once per splash.
                    other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    Camera.main.GetComponent<CuttingCake>().NextBtnActivation();
                }
            }
        }
    }

    public void OnCollisionEnter2D(Collision2D other)
    {
        if (gameObject.name == "mouth")
        {
            // Any collision with the tower-game mouth clears LevelFail, so no further piece is
            // scheduled.
            GameManager.Instance.LevelFail = false;
            print(gameObject);
            if (other.gameObject.tag == "EatAbleCake" || other.gameObject.tag == "table")
            {
                print(other.gameObject);
                Destroy(other.gameObject);
                GameManager.Instance.p1 = false;
                GameObject.Find("fail").GetComponent<AudioSource>().Play();
                GameObject.Find("bg").GetComponent<CakeTowerMiniGame>().LevelFailCalling();
            }
        }
        if (gameObject.tag == "table")
        {
            print(gameObject);
            if (other.gameObject.tag == "EatAbleCake")
            {
                // counter holds the pieces landed this round. The camera rises 2.5 units when it
                // reaches 4, 8 and 10.
                GameManager.Instance.counter++;
                print(GameManager.Instance.counter);
                if (GameManager.Instance.counter == 4)
                {
                    Camera.main.transform.DOLocalMoveY(Camera.main.transform.position.y + 2.5f, 0.5f);
                }
                if (GameManager.Instance.counter == 8)
                {
                    Camera.main.transform.DOLocalMoveY(Camera.main.transform.position.y + 2.5f, 0.5f);
                }
                if (GameManager.Instance.counter == 10)
                {
                    Camera.main.transform.DOLocalMoveY(Camera.main.transform.position.y + 2.5f, 0.5f);
                }
                // Drawing the landed piece one sorting order above what it hit keeps upper layers
                // in front.
                int order = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
                order++;
                other.gameObject.GetComponent<SpriteRenderer>().sortingOrder = order;
                print("a :" + order);
                GameManager.Instance.Coins = GameManager.Instance.Coins + 10;
                GameObject.Find("coinsad").GetComponent<Text>().text = GameManager.Instance.Coins.ToString();
                GameObject.Find("beep").GetComponent<AudioSource>().Play();
                print(GameManager.Instance.Coins);
                // Each piece adds 10 coins, so the tenth landing reaches 100 and completes the
                // level.
                if (GameManager.Instance.Coins >= 100)
                {
                    GameManager.Instance.LevelFail = false;
                    GameObject.Find("bg").GetComponent<CakeTowerMiniGame>().LevelCompleteCalling();
                }
                // Retagging the piece and adding a Colider1 makes it the surface the next piece
                // lands on.
                other.gameObject.tag = "table";
                other.gameObject.AddComponent<Colider1>();
                print(other.gameObject);
                if (GameManager.Instance.LevelFail)
                {
                    // step rechecks LevelFail after the 0.5 second delay, so a fail collision in
                    // that time cancels the spawn.
                    Invoke("step", 0.5f);
                }
            }
        }
    }

    void step()
    {
        if (GameManager.Instance.LevelFail)
        {
            print("FAil");
            GameObject.Find("bg").GetComponent<CakeTowerMiniGame>().Step1();
            GameManager.Instance.p1 = true;
        }
    }

    void Update()
    {

    }
}
