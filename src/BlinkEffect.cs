using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlinkEffect : MonoBehaviour
{
    float time;
    // Start is called before the first frame update
    void Start()
    {
       StartCoroutine(blinkEffect());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Hides the sprite then shows it, each for a random 0 to 1 second, so several blinkers fall
    /// out of step.
    /// </summary>
    IEnumerator blinkEffect()
    {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        time = Random.Range(0f, 1f);   
        yield return new WaitForSeconds(time);
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        time = Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);
        // Starts a new coroutine each cycle instead of looping inside this one; it stops when the
        // object is disabled or destroyed.
        StartCoroutine(blinkEffect());
    }

}
