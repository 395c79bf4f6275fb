using UnityEngine;
using System.Collections;

/// <summary>
/// Pickup for a coin: adds 10 to the shared static score, then removes itself after a one second
/// effect.
/// </summary>
public class CoinGet : MonoBehaviour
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
            // Each coin is worth 10 points; the finish screen divides score by 10 to show the coin
            // count.
            NewBehaviourScript1.score = NewBehaviourScript1.score + 10;
            // Hiding the renderer instead of destroying now keeps the object alive so the
            // coroutine can run its one second delay; the collider goes off so it scores once.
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
