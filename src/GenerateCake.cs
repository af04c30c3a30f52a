using UnityEngine;
using DG.Tweening;

/// <summary>
/// Falls 10 units over 2.5 seconds; a cake that reaches the end uneaten lowers the bear's bar.
/// </summary>
public class GenerateCake : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        gameObject.transform.DOMoveY(gameObject.transform.position.y - 10f, 2.5f).SetEase(Ease.Linear).OnComplete(() =>
        {
            Destroy(gameObject);
            GameObject.Find("bg").GetComponent<BearCakeEating>().DecrementOFBar();
        }
                );
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
