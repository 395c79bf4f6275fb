/*
 * Splash scene: a first run (stored level 0) sets level 1 and turns sound, music and vibration on.
 * It keeps the screen awake and loads SceneName once Time.time passes SplashTime seconds.
 */
using UnityEngine;

public class TimedScript : MonoBehaviour
{
    public string SceneName;
    public int SplashTime = 5;
    void Start()
    {
        if (PlayerPrefs.GetInt("level") == 0)
        {
            PlayerPrefs.SetInt("level", 1);
            PlayerPrefs.SetInt("snd", 1);
            PlayerPrefs.SetInt("music", 1);
            PlayerPrefs.SetInt("vib", 1);
        }
    }
    void Update()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Time.time counts from game start, not from this scene's load.
        if (Time.time > SplashTime)
        {
            Application.LoadLevel(SceneName);
        }
    }
}
