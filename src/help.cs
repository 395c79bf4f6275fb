/*
 * Rocks a about z by 0.01 turn, ping-ponging every two seconds.
 */
using UnityEngine;

public class help : MonoBehaviour
{
	private void Start()
	{
		iTween.RotateBy(this.a, iTween.Hash(
			"z",
			0.01,
			"time",
			2,
			"easeType",
			"easeInOutQuad",
			"loopType",
			iTween.LoopType.pingPong,
			"delay",
			0.1
		));
	}

	public GameObject a;
}
