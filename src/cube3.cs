/*
 * Trigger that checks which way the player passes a checkpoint, using the static pattern flags in
 * PatterCheck. Entering sets pattern3 and stores this object's yaw in angle. Leaving runs checkit
 * on those flags, then leaves only pattern2 set and moves PatterCheck's lastPoint here. A
 * right-way pass can add a lap.
 */
using UnityEngine;

public class cube3 : MonoBehaviour
{
	private void Start()
	{
		// Each Start sets this key back to 1, so the "33" lap increment can fire once until then.
		PlayerPrefs.SetInt("only", 1);
		cube3.nowreset = false;
		// A levelClicked outside 1 to 9 leaves angle at its earlier static value.
		if (coding.levelClicked == 1 || coding.levelClicked == 4 || coding.levelClicked == 7)
		{
			cube3.angle = -38.42786f;
		}
		if (coding.levelClicked == 2 || coding.levelClicked == 5 || coding.levelClicked == 8)
		{
			cube3.angle = -38.42786f;
		}
		if (coding.levelClicked == 3 || coding.levelClicked == 6 || coding.levelClicked == 9)
		{
			cube3.angle = 48.91732f;
		}
		cube3.wrongWay = false;
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PatterCheck.pattern3 = true;
			cube3.angle = base.transform.localRotation.eulerAngles.y;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// checkit must run before the flags are reset below, since it reads them as they
			// stood.
			this.checkit();
			PatterCheck.pattern1 = false;
			PatterCheck.pattern2 = true;
			PatterCheck.pattern3 = false;
			this.ptChk.GetComponent<PatterCheck>().lastPoint.transform.position = base.gameObject.transform.position;
		}
	}

	private void checkit()
	{
		if (PatterCheck.pattern3)
		{
			if (!PatterCheck.pattern2)
			{
				if (PatterCheck.pattern1)
				{
					// passedRightWay means nowreset is raised only on this instance's first
					// right-way pass.
					if (this.passedRightWay == 0)
					{
						cube3.nowreset = true;
						this.passedRightWay = 1;
					}
					Debug.Log("right way");
					if (base.gameObject.name == "33")
					{
						if (PlayerPrefs.GetInt("only") == 1)
						{
							gamefinishScripts.lap++;
							this.offColliderL1.GetComponent<BoxCollider>().enabled = true;
							Debug.Log("Laps Value" + gamefinishScripts.lap);
							PlayerPrefs.SetInt("only", 0);
						}
					}
					else
					{
						this.offColliderL1.GetComponent<BoxCollider>().enabled = true;
					}
				}
			}
			else if (PatterCheck.pattern2 && !PatterCheck.pattern1)
			{
				if (base.gameObject.name == "31")
				{
					this.offColliderL1.GetComponent<BoxCollider>().enabled = true;
				}
				else
				{
					this.offColliderL1.GetComponent<BoxCollider>().enabled = false;
				}
				Debug.Log("Wrong way");
				cube3.wrongWay = true;
			}
		}
	}

	public GameObject ptChk;

	public static float angle;

	public GameObject offColliderL1;

	public static bool nowreset;

	private int passedRightWay;

	public static bool wrongWay = false;
}
