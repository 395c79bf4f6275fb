/*
 * Finish-line trigger that counts player crossings in the static lap and sets comp on the final
 * lap: one lap for levels 1 to 3, two for 4 to 6, three for 7 to 9. It swaps the coin groups,
 * updates the lap labels and clears the popup after a second via off2.
 */
using System.Collections;
using UnityEngine;

public class gamefinishScripts : MonoBehaviour
{
	private void Start()
	{
		this.crossed = 0;
		this.lappopup.text = string.Empty;
		gamefinishScripts.comp = false;
		gamefinishScripts.lap = 0;
		this.coins1.SetActive(true);
		this.coins2.SetActive(false);
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// The first crossing shows coins2 and hides coins1; later ones show both.
			if (this.crossed == 0)
			{
				this.coins2.SetActive(true);
				this.coins1.SetActive(false);
				this.crossed = 1;
			}
			else
			{
				this.coins1.SetActive(true);
				this.coins2.SetActive(true);
			}
			Debug.Log("laps is " + gamefinishScripts.lap);
			if (coding.levelClicked == 1 || coding.levelClicked == 2 || coding.levelClicked == 3)
			{
				// lap is still 1 here only if cube3 named "33" raised it after Start's 0.
				if (gamefinishScripts.lap == 1)
				{
					gamefinishScripts.comp = true;
					this.lapstxt.text = "1/1";
				}
			}
			else if (coding.levelClicked == 4 || coding.levelClicked == 5 || coding.levelClicked == 6)
			{
				if (gamefinishScripts.lap == 1)
				{
					this.lapstxt.text = "1/2";
					this.lappopup.text = "Lap " + gamefinishScripts.lap + " Completed";
					base.StartCoroutine("off2");
				}
				if (gamefinishScripts.lap == 2)
				{
					this.lapstxt.text = "2/2";
					gamefinishScripts.comp = true;
				}
			}
			else if (coding.levelClicked == 7 || coding.levelClicked == 8 || coding.levelClicked == 9)
			{
				if (gamefinishScripts.lap == 1)
				{
					this.lapstxt.text = "1/3";
					this.lappopup.text = "Lap " + gamefinishScripts.lap + " Completed";
					base.StartCoroutine("off2");
				}
				if (gamefinishScripts.lap == 2)
				{
					this.lapstxt.text = "2/3";
					this.lappopup.text = "Lap " + gamefinishScripts.lap + " Completed";
					base.StartCoroutine("off2");
				}
				if (gamefinishScripts.lap == 3)
				{
					this.lapstxt.text = "3/3";
					gamefinishScripts.comp = true;
				}
			}
			// lap rises after the checks, so a crossing's checks see the count from before it.
			gamefinishScripts.lap++;
		}
	}

	/// <summary>
	/// Hides this object for ten seconds, then shows it again.
	/// </summary>
	private IEnumerator timerCount()
	{
		base.gameObject.SetActive(false);
		yield return new WaitForSeconds(10f);
		base.gameObject.SetActive(true);
		yield break;
	}

	private IEnumerator off2()
	{
		yield return new WaitForSeconds(1f);
		this.lappopup.text = string.Empty;
		base.StopCoroutine("off2");
		yield break;
	}

	public static bool comp = false;

	public UILabel lappopup;

	public static int lap;

	public GameObject coins1;

	public GameObject coins2;

	private int crossed;

	public UILabel lapstxt;
}
