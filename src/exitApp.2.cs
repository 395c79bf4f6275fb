/*
 * Main menu exit dialog. Escape or exitBtn hides btnPnl and shows exitPop, noBtn reverses that,
 * and yesBtn quits the application.
 */
using UnityEngine;

public class exitApp : MonoBehaviour
{
    public GameObject yesBtn;
    public GameObject noBtn;
    public GameObject exitPop;

    public GameObject exitBtn;
    public GameObject btnPnl;
    // Use this for initialization
    void Start()
    {

        // One handler serves all three buttons and matches on the GameObject's name, so each
        // object must be named exactly as its case string.
        UIEventListener.Get(exitBtn).onClick += this.OnButtonClick;
        UIEventListener.Get(noBtn).onClick += this.OnButtonClick;
        UIEventListener.Get(yesBtn).onClick += this.OnButtonClick;
    }

    void Update()
    {
        // GetKeyDown fires once per press on any platform. LateUpdate below also reacts on Android
        // for every frame the key is held.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            btnPnl.SetActive(false);
            exitPop.SetActive(true);
        }
    }

    private void OnButtonClick(GameObject obj)
    {
        switch (obj.gameObject.name)
        {
            case "exitBtn":
                btnPnl.SetActive(false);
                exitPop.SetActive(true);
                break;
            // Closing the popup brings back the button panel hidden when it opened.
            case "noBtn":
                exitPop.SetActive(false);
                btnPnl.SetActive(true);
                break;
            case "yesBtn":
                Application.Quit();
                break;
        }
    }

    void LateUpdate()
    {
        // GetKey repeats every frame while Escape is held, so the popup cannot be dismissed until
        // the key is released.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                btnPnl.SetActive(false);
                exitPop.SetActive(true);
            }

        }
    }

}
