/*
 * Swaps to camera2 while an object tagged Player is inside this trigger and back to cameramain
 * when it leaves. OnTriggerStay re-applies the swap each physics step the player remains inside.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour {

    public GameObject cameramain;
    public GameObject camera2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Switch The Camera");
            camera2.SetActive(true);
            cameramain.SetActive(false);
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            camera2.SetActive(true);
            cameramain.SetActive(false);           
        }
    }
    /// <summary>
    /// Only the Player tag restores the main camera, so other colliders leaving change nothing.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            camera2.SetActive(false);
            cameramain.SetActive(true);
        }
    }
}
