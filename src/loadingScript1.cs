/*
 * Loads gameScene in the background with activation held back, then releases it once loading is
 * nearly done. Start begins the load; the first Update launches timerCount2, which copies
 * async.progress into progress each frame and sets allowSceneActivation at 0.9. onAdOpened
 * releases activation as well.
 */
using UnityEngine;
using System.Collections;
using System;

public class loadingScript1 : MonoBehaviour {
    AdmobMIRETRA_Interstitial AdmobNewInter;
    AdmobMIRETRA AdmobNew;
    int curTime;
    AsyncOperation async;
    int foo, time;
    float progress;
    int start = 1, valuemax = 5;
    void Start()
    {
        Time.timeScale = 1;
        start = 1;
        async = Application.LoadLevelAsync("gameScene");
        // While this is false, Unity stops progress at 0.9 and keeps the loaded scene inactive.
        async.allowSceneActivation = false;
    }
    void Update()
    {
        // Switching start to 2 makes this block run only on the first frame.
        if (start == 1)
        {
            start = 2;
            StartCoroutine("timerCount2");
            StartCoroutine("timerCount3");
        }


        // Counts frames spent in each tenth of progress up to 0.89.
        if (progress >= 0.00f && progress <= 0.1f) 
		{
			foo++;
		}
		if (progress >= 0.11f && progress <= 0.2f) 
		{
			foo++;	
		}
		if (progress >= 0.21f && progress <= 0.3f) 
		{
			foo++;
		}
		if (progress >= 0.31f && progress <= 0.4f) 
		{
			foo++;
		}
		if (progress >= 0.41f && progress <= 0.5f) 
		{
			foo++;
		}
		if (progress >= 0.51f && progress <= 0.6f) 
		{
			foo++;
		}
		if (progress >= 0.61f && progress <= 0.7f) 
		{
			foo++;
		}
		if (progress >= 0.71f && progress <= 0.8f) 
		{
			foo++;
		}
		if (progress >= 0.81f && progress <= 0.89f) 
		{
			foo++;
		}
    }
    IEnumerator timerCount3()
    {
        yield return new WaitForSeconds(1.0f);
        StartCoroutine("timerCount3");
    }
    IEnumerator loadScene(string loadscene)
    {
        System.GC.Collect();
        async = Application.LoadLevelAsync(loadscene);
        yield return async;
    }
    IEnumerator timerCount2()
    {
        // Reads progress once a frame, restarting itself below until activation is allowed.
        progress = async.progress;

        // Reaching 0.9 means loading is finished apart from activation, so releasing it here lets
        // the scene switch.
        if (progress >= 0.9f && progress < 1.00f)
        {
            async.allowSceneActivation = true;
            StopCoroutine("timerCount2");
        }
        if (valuemax >= 50)
        {
            valuemax = 50;
            foo = 6;
        }

        yield return new WaitForSeconds(0.00f);
        StartCoroutine("timerCount2");
    }

    void onAdOpened(){
		// Transition to the next scene. Preloading has completed.
		async.allowSceneActivation = true;
	}
	static bool created = false;
}
