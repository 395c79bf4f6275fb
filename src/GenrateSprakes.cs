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
            // Only the first contact is used; its normal is computed into rot, but the spark is
            // spawned unrotated.
            ContactPoint contact = collision.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
            temp = Instantiate(sparks, new Vector3(pos.x, pos.y, pos.z), Quaternion.identity) as GameObject;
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
