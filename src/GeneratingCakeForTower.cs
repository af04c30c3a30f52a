using UnityEngine;
using DG.Tweening;

public class GeneratingCakeForTower : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Snaps to x -4.14 in 0.1 seconds, then swings endlessly between -4.14 and 4.14 over 4
        // seconds per pass until clicked.
        gameObject.transform.DOMove(new Vector3(-4.14f,gameObject.transform.position.y, 0f), 0.1f).SetEase(Ease.Linear).OnComplete(() => 
        {
            gameObject.transform.DOMove(new Vector3(4.14f, gameObject.transform.position.y, 0f), 4f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            
        }
                ); 
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
