using UnityEngine;
using System.Collections;

/// <summary>
/// Time bonus pickup: adds 25 seconds to the countdown and removes itself after a one second
/// effect.
/// </summary>
public class TimeGet : MonoBehaviour
{
    public GameObject effect;
    GameObject temp;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("Collision Enter");
            // Writes the static countdown directly, so the next timerCount tick shows the extra
            // time.
            NewBehaviourScript1.baseTime = NewBehaviourScript1.baseTime + 25;
            // The renderer and the collider go off, so it awards once during the one second delay.
            gameObject.renderer.enabled = false;
            gameObject.collider.enabled = false;
            temp = Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
            StartCoroutine("off");
        }
    }
    IEnumerator off()
    {
        Debug.Log("enter in collision");
        yield return new WaitForSeconds(1);
        Destroy(temp);
        Destroy(gameObject);
        StopCoroutine("timerCount");
    }
}
