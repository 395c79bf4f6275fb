using UnityEngine;

/// <summary>
/// Holds route flags as statics; Start sets pattern2 as the only active one for each scene load.
/// </summary>
public class PatterCheck : MonoBehaviour {

    public static bool pattern1;
    public static bool pattern2 = true;
    public static bool pattern3;
    public GameObject lastPoint;

	// Use this for initialization
	void Start () {
        pattern1 = false;
        pattern2 = true;
        pattern3 = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
