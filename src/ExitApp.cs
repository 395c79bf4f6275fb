/*
 * Wires three buttons to one click handler that acts on the clicked object's name: quit, close the
 * exit popup, or load the "mainmenu" scene. On Android, holding Escape reopens the popup.
 */
using UnityEngine;

public class ExitApp : MonoBehaviour
{

    public GameObject yesBtn;
    public GameObject noBtn;
    public GameObject exitPop;
    public GameObject exitMainMenuBtn;

    // Use this for initialization
    void Start()
    {
        // All three buttons share OnButtonClick, so each GameObject must be named exactly as a
        // case string below. A click from any other name does nothing.
        UIEventListener.Get(yesBtn).onClick += this.OnButtonClick;
        UIEventListener.Get(noBtn).onClick += this.OnButtonClick;
        UIEventListener.Get(exitMainMenuBtn).onClick += this.OnButtonClick;
        
    }

    private void OnButtonClick(GameObject obj)
    {
        switch (obj.gameObject.name)
        {
            case "yesBtn":
                Application.Quit();
                break;
            case "noBtn":
                exitPop.SetActive(false);
                break;
            case "exitMainMenuBtn":
                Application.LoadLevel("mainmenu");
                break;
        }
    }

    /// <summary>
    /// GetKey is true every frame while Escape is held, so the popup is re-shown each frame until
    /// the key is released.
    /// </summary>
    void LateUpdate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                exitPop.SetActive(true);
            }

        }
    }
}
