/*
 * Runs one race level. Start picks one of three tracks from coding.levelClicked, where levels
 * 1/4/7, 2/5/8 and 3/6/9 share a track and lap count grows by level group. It also sets the sound
 * state, registers every button with OnButtonClk and starts the timerCount coroutine. timerCount
 * lowers the static baseTime once a second, and TimeGet raises it by 25 per pickup. Update watches
 * static flags set elsewhere: cube3.wrongWay drives the popup, and gamefinishScripts.comp triggers
 * a single finish pass. That pass saves best time, stars and unlocked level, then freezes time.
 * Both the finish pass and time over end with Reset and timeScale 0.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript1 : MonoBehaviour {
    public UILabel lvltxt;
    public UILabel lapstxt;
    public GameObject car;
    public GameObject popup;
    /// <summary>
    /// Static, so CoinGet adds 10 to it per coin without holding a reference. The finish panel
    /// shows score / 10 as the coin count.
    /// </summary>
    public static int score = 0;
    public UILabel cointxt;
    public GameObject reset;
    public GameObject[] checkPoint;
    public UILabel timer;
    public UILabel level;
    public GameObject PlayBtn;
    public GameObject pauseBtn;
    /// <summary>
    /// Seconds left. Start sets it to 80, timerCount lowers it and TimeGet adds 25. At the finish
    /// it is read as the time left.
    /// </summary>
    public static int baseTime;
    public GameObject MoreGames;
    public GameObject mainScreenPanel;
    public GameObject GameOverPanel;
    public GameObject finishPanel;
    public GameObject crashPanel;
    int X;
    public GameObject ReloadBtn;
    public GameObject NextBtn;
    public GameObject MainMenuBtn;
    public GameObject moreGamesBtn2;
    bool Crash = false;
    bool TimeOver = false;
    public GameObject musicBg;
    public GameObject gameOver;
    public UILabel Coins;
    public UILabel BestTime;
    float times;

    public GameObject soundoffBtn;
    public GameObject soundonBtn;
    int lelo;
    int kjs;
    int x1;
    public GameObject[] Levels;
    public GameObject[] checkPoint1;
    int finished = 0;
    AdmobVNTIS admob;
    AdmobVNTIS_Interstitial admobInterstitial;
    int margin = 400;

    // Use this for initialization
    void Start () {
        // Clears the saved control and state keys and the cube3 and gamefinishScripts statics
        // before the car is placed.
        Reset();
        baseTime = 80;
        // Levels 1-3 show one lap, 4-6 two and 7-9 three. Any other level leaves the label as it
        // is.
        if (coding.levelClicked == 1 || coding.levelClicked == 2 || coding.levelClicked == 3)
        {
            lapstxt.text = "0/1";
        }
        else if (coding.levelClicked == 4 || coding.levelClicked == 5 || coding.levelClicked == 6)
        {
            lapstxt.text = "0/2";
        }
        else if(coding.levelClicked == 7 || coding.levelClicked == 8 || coding.levelClicked == 9)
        {
            lapstxt.text = "0/3";
        }
        // Track choice by level group: 1/4/7 use Levels[0] and checkPoint[0], 2/5/8 use index 1,
        // and 3/6/9 use index 2. The "distance" and "height" keys are written for whatever code
        // reads them.
        if (coding.levelClicked == 1 || coding.levelClicked == 4 || coding.levelClicked == 7)
        {
            PlayerPrefs.SetFloat("distance", 8.47f);
            PlayerPrefs.SetFloat("height", 3.91f);
            Levels[0].SetActive(true);
            Levels[1].SetActive(false);
            Levels[2].SetActive(false);
            car.transform.localPosition = checkPoint[0].transform.localPosition;
            car.transform.rotation = Quaternion.Euler(0, 88.10825f, 0);
        }
        if (coding.levelClicked == 2 || coding.levelClicked == 5 || coding.levelClicked == 8)
        {
            PlayerPrefs.SetFloat("distance", 8.78f);
            PlayerPrefs.SetFloat("height", 2.72f);
            Levels[0].SetActive(false);
            Levels[1].SetActive(true);
            Levels[2].SetActive(false);
            car.transform.localPosition = checkPoint[1].transform.localPosition;
            car.transform.rotation = Quaternion.Euler(0, 20, 0);
        }
        if (coding.levelClicked == 3 || coding.levelClicked == 6 || coding.levelClicked == 9)
        {
            PlayerPrefs.SetFloat("distance", 8.47f);
            PlayerPrefs.SetFloat("height", 3.42f);
            Levels[0].SetActive(false);
            Levels[1].SetActive(false);
            Levels[2].SetActive(true);
            car.transform.localPosition = checkPoint[2].transform.localPosition;
            car.transform.rotation = Quaternion.Euler(0, 91, 0);
        }
        cointxt.text = "0";
        // Only the saved "score" key is zeroed here; the static score is not. timerCount, started
        // at the end of Start, writes the static into cointxt straight away.
        PlayerPrefs.SetInt("score", 0);
        finished = 0;
        // A stored "snd" of 0 means muted. Any other value turns sound on and shows the other
        // button.
        if (PlayerPrefs.GetInt("snd") == 0)
        {

            AudioListener.volume = 0.0f;
            soundonBtn.SetActive(false);
            soundoffBtn.SetActive(true);
        }
        else
        {
            AudioListener.volume = 1.0f;
            soundonBtn.SetActive(true);
            soundoffBtn.SetActive(false);
        }
        // The ad object is only looked up on Android, so admob stays null in the editor.
        if(Application.platform == RuntimePlatform.Android)
        {
            admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
            admob.showBanner();
        }
        PlayerPrefs.SetInt("comp", 2);
        // Every button shares OnButtonClk, which matches on the GameObject's name (e.g.
        // "PauseBtn", "reloadBtn", "MoreGBtn"), not on these field names.
        UIEventListener.Get(pauseBtn).onClick += this.OnButtonClk;
        UIEventListener.Get(PlayBtn).onClick += this.OnButtonClk;
        UIEventListener.Get(MoreGames).onClick += this.OnButtonClk;
        UIEventListener.Get(ReloadBtn).onClick += this.OnButtonClk;
        UIEventListener.Get(NextBtn).onClick += this.OnButtonClk;
        UIEventListener.Get(MainMenuBtn).onClick += this.OnButtonClk;
        UIEventListener.Get(moreGamesBtn2).onClick += this.OnButtonClk;
        UIEventListener.Get(soundoffBtn).onClick += this.OnButtonClk;
        UIEventListener.Get(soundonBtn).onClick += this.OnButtonClk;
        UIEventListener.Get(reset).onClick += this.OnButtonClk;
        level.text = "Level " + coding.levelClicked.ToString();
        // times keeps the starting 80; baseTime is the live countdown.
        times = baseTime;
        // Started by name so that the string form of StopCoroutine can stop it. Its first run, up
        // to the wait, happens inside this call.
        StartCoroutine("timerCount");
    }
    /// <summary>
    /// Puts the car back at the current track's checkPoint1 entry, using the same level grouping
    /// and headings as Start. It is reached through the "reset" button.
    /// </summary>
    void nowreset()
    {
        Debug.Log("value is reset");
        if (coding.levelClicked == 1 || coding.levelClicked == 4 || coding.levelClicked == 7)
        {
            car.transform.localPosition = checkPoint1[0].transform.localPosition;
            car.transform.rotation = Quaternion.Euler(0, 88.1f, 0);
        }
        if (coding.levelClicked == 2 || coding.levelClicked == 5 || coding.levelClicked == 8)
        {
            car.transform.localPosition = checkPoint1[1].transform.localPosition;
            car.transform.rotation = Quaternion.Euler(0, 20, 0);
        }
        if (coding.levelClicked == 3 || coding.levelClicked == 6 || coding.levelClicked == 9)
        {
            car.transform.localPosition = checkPoint1[2].transform.localPosition;
            car.transform.rotation = Quaternion.Euler(0, 91, 0);
        }
    }
    private void OnButtonClk(GameObject obj)
    {
        Debug.Log(" " + obj.gameObject.name);
        switch (obj.gameObject.name)
        {
            case "reset":
                nowreset();
                break;
            // Pause sets timeScale to 0. This also halts timerCount, because WaitForSeconds counts
            // scaled time. Volume is cut only when sound is on, so a muted game stays muted after
            // Play.
            case "PauseBtn":
                if (PlayerPrefs.GetInt("snd") == 1)
                {
                    AudioListener.volume = 0;
                }
                PlayBtn.SetActive(true);
                pauseBtn.SetActive(false);
                Time.timeScale = 0;
                Debug.Log("enter the switch pause");
                break;
            case "PlayBtn":
                if (PlayerPrefs.GetInt("snd") == 1)
                {
                    AudioListener.volume = 1;
                }
                PlayBtn.SetActive(false);
                pauseBtn.SetActive(true);
                Time.timeScale = 1;
                Debug.Log("enter the switch play");
                break;
            // Time scale goes back to 1 before leaving, since pause, finish and time over can
            // leave it at 0.
            case "mainmenuBtn":
                Reset();
                Time.timeScale = 1;
                Application.LoadLevel("mainMenu");
                break;
            // "SoundOff" is the button shown while muted, so clicking it turns sound on and stores
            // snd 1. "SoundOn" does the reverse.
            case "SoundOff":
                soundoffBtn.SetActive(false);
                soundonBtn.SetActive(true);
                AudioListener.volume = 1.0f;
                PlayerPrefs.SetInt("snd", 1);
                break;
            case "SoundOn":
                AudioListener.volume = 0.0f;
                soundoffBtn.SetActive(true);
                soundonBtn.SetActive(false);
                PlayerPrefs.SetInt("snd", 0);
                break;
            // Moves to the next level by raising levelClicked before loading "loadingPage". Level
            // 9's finish panel hides this button, so it is not offered past 9.
            case "nextBtn":
                Reset();
                PlayerPrefs.SetInt("only", 1);
                PlayerPrefs.SetInt("reload", 1);
                Time.timeScale = 1;
                coding.levelClicked++;
                Debug.Log("level clicked :" + coding.levelClicked);
                Application.LoadLevel("loadingPage");
                break;
            case "reloadBtn":
                Debug.Log("reload");
                Reset();
                PlayerPrefs.SetInt("only", 1);
                PlayerPrefs.SetInt("reload", 1);
                Time.timeScale = 1;
                Application.LoadLevel("loadingPage");
                break;
            case "MoreGBtn":
                Application.OpenURL("market://search?q=pub:LanroRex");
                break;
        }
    }
    /// <summary>
    /// Keeps "starData" as '|'-joined entries, one per level. Only the entry at index levelClicked
    /// - 1 is replaced with this run's star; the rest are copied back unchanged. With no saved
    /// data, splitOptions holds nine nulls, which concatenate as empty. For level 2 finished with 3
    /// stars, that gives "|3|||||||". A saved string with fewer entries keeps its own count.
    /// </summary>
    void postStarData()
    {
        string option = string.Empty;
        string[] splitOptions = new string[9];
        option = PlayerPrefs.GetString("starData");
        if (option != string.Empty)
        {
            splitOptions = option.Split('|');
            Debug.Log(splitOptions.Length);
        }
        // The time taken, rated below against the time left.
        int tempTime = Mathf.RoundToInt(Time.timeSinceLevelLoad);
        string star = string.Empty;
        // Random.Range with ints excludes the max, so these per-level stars are 1 or 2 until the
        // rating below replaces this level's.
        star += Random.Range(1, 3);
        if (coding.levelClicked == 1)
        {
            PlayerPrefs.SetInt("l1star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 2)
        {
            PlayerPrefs.SetInt("l2star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 3)
        {
            PlayerPrefs.SetInt("l3star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 4)
        {
            PlayerPrefs.SetInt("l4star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 5)
        {
            PlayerPrefs.SetInt("l5star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 6)
        {
            PlayerPrefs.SetInt("l6star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 7)
        {
            PlayerPrefs.SetInt("l7star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 8)
        {
            PlayerPrefs.SetInt("l8star", Random.Range(1, 3));
        }
        if (coding.levelClicked == 9)
        {
            PlayerPrefs.SetInt("l9star", Random.Range(1, 3));
        }

        // Rating the time taken against the time left, e.g. with 40 left: 40 or more taken gives 1
        // star, 20 to 39 gives 2, less gives 3.
        if (tempTime >= NewBehaviourScript1.baseTime)
        {
            star = "1";
        }
        else if (((tempTime * 2) >= NewBehaviourScript1.baseTime) && tempTime < NewBehaviourScript1.baseTime)
        {
            star = "2";
        }
        else if ((tempTime * 2) < NewBehaviourScript1.baseTime)
        {
            star = "3";
        }
        // The three branches above cover every tempTime, so star is always one digit from 1 to 3
        // here. This overwrites the random value just stored under the same key.
        PlayerPrefs.SetInt("l" + coding.levelClicked + "star", int.Parse(star));
        
        string result = string.Empty;
        // Separators go between entries only. Nine entries produce eight '|' characters, with none
        // at the end.
        for (int index = 0; index < splitOptions.Length; index ++)
        {
            if (index == coding.levelClicked - 1)
            {
                result += star;
            }
            else
            {
                result += splitOptions[index];
            }
            if (index < splitOptions.Length - 1)
            {
                result += "|";
            }
        }
        Debug.Log("result" + result);
        PlayerPrefs.SetString("starData", result);

    }
    void Update()
    {
        // Re-evaluated every frame, so the popup follows the flag both on and off.
        if (cube3.wrongWay)
        {
            popup.SetActive(true);
        }
        else
        {
            popup.SetActive(false);
        }
        // A stored "music" of 0 keeps the background track off even during the race.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            musicBg.GetComponent<AudioSource>().enabled = false;

        }

        // Once the race is over, finish or time over, the music stays off.
        else if (finished == 0 && !TimeOver)
        {
            musicBg.GetComponent<AudioSource>().enabled = true;
        }
        // finished makes the finish handling run once: set to 1 below, cleared only by Start.
        if (gamefinishScripts.comp && finished == 0)
        {
            // Time left when the finish is reached. Stopping coroutines next freezes it. For
            // example, 35 left against a stored hscore of 20 saves 35. The first ever save also
            // sets hscore2.
            float timeLeft = baseTime;
	      lvltxt.text = "Level " + coding.levelClicked.ToString() + " Complete";
            Coins.text = string.Empty + score / 10;
            BestTime.text = "Your Time is " + timeLeft.ToString();
            StopAllCoroutines();
            if (PlayerPrefs.GetFloat("hscore") < timeLeft)
            {
                if (PlayerPrefs.GetInt("FirstTime") == 0)
                {
                    PlayerPrefs.SetFloat("hscore2", timeLeft);
                    PlayerPrefs.SetFloat("hscore", timeLeft);
                    PlayerPrefs.SetInt("FirstTime", 1);
                }
                else
                {
                    PlayerPrefs.SetFloat("hscore", timeLeft);
                }
            }
            postStarData();
            finished = 1;
            level.text = "Level " + coding.levelClicked.ToString();          
            // Max keeps the furthest unlock. Finishing level 3 with "level" at 7 leaves it at 7;
            // finishing level 7 with 7 stored raises it to 8.
            PlayerPrefs.SetInt("level", Mathf.Max(PlayerPrefs.GetInt("level"), coding.levelClicked + 1));
            Debug.Log("Code worked ");

            // Sound off keeps both sources silent. Otherwise the game-over source plays and the
            // music stops.
            if (PlayerPrefs.GetInt("snd") == 0)
            {
                gameOver.GetComponent<AudioSource>().enabled = false;
                musicBg.GetComponent<AudioSource>().enabled = false;
            }
            else
            {
                gameOver.GetComponent<AudioSource>().enabled = true;
                musicBg.GetComponent<AudioSource>().enabled = false;
            }
            // Level 9 is the last, so Reload replaces Next on the panel.
            if (coding.levelClicked == 9)
            {
                level.text = "Game Finished\nTap More Games";
                mainScreenPanel.SetActive(false);
                GameOverPanel.SetActive(true);
                finishPanel.SetActive(true);
                NextBtn.SetActive(false);
                ReloadBtn.SetActive(true);
            }
            else
            {
                mainScreenPanel.SetActive(false);
                GameOverPanel.SetActive(true);
                finishPanel.SetActive(true);
                NextBtn.SetActive(true);
                ReloadBtn.SetActive(false);
            }
            // Reset clears the lap count and control keys. Clearing comp keeps a later frame from
            // re-entering this block. timeScale 0 freezes play behind the panel.
            Reset();
            gamefinishScripts.comp = false;
            PlayerPrefs.SetInt("doits", 0);
            Time.timeScale = 0;

        }
        // Only clears the key when it is set to 1.
        if (PlayerPrefs.GetInt("crash") == 1)
        {
            Debug.Log("in code");
            PlayerPrefs.SetInt("crash", 0);

        }

    }
    /// <summary>
    /// Each run shows the coin score, lowers baseTime by one and shows it, waits one scaled second,
    /// then either ends the race or starts itself again. With baseTime at 1, the label shows 0, one
    /// second later the time-over panel opens, and TimeOver stops Update from turning music back
    /// on.
    /// </summary>
    IEnumerator timerCount() // this function is used to count time
    {
        cointxt.text = string.Empty + score.ToString();
        baseTime--;
        timer.text = string.Empty + baseTime.ToString();
        yield return new WaitForSeconds(1);
        if (baseTime <= 0)
        {
            if (PlayerPrefs.GetInt("snd") == 0)
            {
                gameOver.GetComponent<AudioSource>().enabled = false;
                musicBg.GetComponent<AudioSource>().enabled = false;
            }
            else
            {
                gameOver.GetComponent<AudioSource>().enabled = true;
                musicBg.GetComponent<AudioSource>().enabled = false;
            }

            mainScreenPanel.SetActive(false);
            GameOverPanel.SetActive(true);
            crashPanel.SetActive(true);
            // timeScale 0 below stops any further scaled waits.
            PlayerPrefs.SetInt("crash", 0);
            PlayerPrefs.SetInt("doits", 0);
            TimeOver = true;
            StopCoroutine("timerCount");
            Time.timeScale = 0;
            Reset();
        }
        else
        {
            StartCoroutine("timerCount");
        }
    }
    /// <summary>
    /// Starts loading the scene in the background. It resets state and restores normal time while
    /// the load is running, then finishes once the load completes.
    /// </summary>
    IEnumerator loadScene(string loadscene)
    {
        System.GC.Collect();
        AsyncOperation async = Application.LoadLevelAsync(loadscene);
        Reset();
        Time.timeScale = 1;
        yield return async;
        
        

    }
    /// <summary>
    /// Static, so it can be called without an instance. It zeroes each saved speed, direction and
    /// pressed key plus the comp, launch and related flags. It also clears cube3.nowreset and
    /// gamefinishScripts.lap. Start, leaving a level, the finish pass and time over all call it.
    /// </summary>
    public static void Reset()
    {
        PlayerPrefs.SetInt("nowstop", 0);
        PlayerPrefs.SetInt("skid", 0);
        PlayerPrefs.SetFloat("speed", 0);
        PlayerPrefs.SetInt("speedPressed", 0);
        PlayerPrefs.SetFloat("back", 0);
        PlayerPrefs.SetInt("backPressed", 0);
        PlayerPrefs.SetFloat("up", 0);
        PlayerPrefs.SetInt("upPressed", 0);
        PlayerPrefs.SetFloat("down", 0);
        PlayerPrefs.SetInt("downPressed", 0);
        PlayerPrefs.SetInt("comp", 0);
        PlayerPrefs.SetInt("backss", 0);
        PlayerPrefs.SetInt("launch", 0);
        cube3.nowreset = false;
        gamefinishScripts.lap = 0;
        Debug.Log("Reset called");
    }
}
