using UnityEngine;

public class turnoff : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

		// Hidden on levels 1 to 3 only, checked once when the object starts.
		if(coding.levelClicked == 1 || coding.levelClicked == 2 || coding.levelClicked == 3 )
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
