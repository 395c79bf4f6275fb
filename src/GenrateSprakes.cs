using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a spark effect at the first contact point when the player hits this collider and removes
/// it after one second.
/// </summary>
public class GenrateSprakes : MonoBehaviour
{

    public GameObject sparks;
    GameObject temp;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Only the first contact is used, and the spark is spawned there unrotated.
            ContactPoint contact = collision.contacts[0];
            temp = Instantiate(sparks, contact.point, Quaternion.identity) as GameObject;
            StartCoroutine("off");
        }
    }
    IEnumerator off()
    {
        // Each run keeps its own spark, since temp moves on to the next hit's.
        GameObject spark = temp;
        yield return new WaitForSeconds(1);
        Destroy(spark);
        StopCoroutine("timerCount");
    }
}
