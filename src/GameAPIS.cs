/*
 * Keeps one instance alive across scene loads and shows a bottom banner ad once it starts, while
 * later copies destroy themselves in Awake.
 */
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameAPIS : MonoBehaviour {

    public static GameAPIS instance;
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {    
        Advertising.ShowBannerAd(BannerAdPosition.Bottom);  
    }
}
