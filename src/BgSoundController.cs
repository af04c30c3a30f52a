/*
 * Keeps one sound object alive across scene loads: Awake destroys the GameObject of any later
 * copy, and otherwise stores itself as Instance and marks its GameObject to survive loads.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour
{
    private static BgSoundController instance = null;
    public BgSoundController()
    {
    }
    public static BgSoundController Instance
    {
        get { return instance; }
    }
        void Awake()
        {
            if (instance != null && instance != this)
            {
                Destroy(this.gameObject);
                return;
            }
            else
            {
                instance = this;
            }
            DontDestroyOnLoad(this.gameObject);
        }
    }
