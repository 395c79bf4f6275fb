/*
 * In game mode 0, each physics step reads a horizontal value from the keyboard axis, or from the
 * accelerometer on Android. It then cross-fades the player's animation to the right, left or idle
 * clip from the Animations set. In any other game mode nothing is played.
 */
using UnityEngine;

public class MotorAnimation : MonoBehaviour {


    public Transform player;
    public Animations animations;

    int up;
    int down;

    // Use this for initialization
    void Start () {
	
	}
	
    
	// Update is called once per frame
	void FixedUpdate () {
        float x = 0;
        // Everything below, including the clip choice, sits inside this mode check.
        if (PlayerPrefs.GetInt("GameMode") == 0)
        {
            x = Input.GetAxis("Horizontal");
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android the tilt replaces the axis value read above.
            x = Input.acceleration.x;
        }

        // Either side needs more than 0.1; anything nearer 0 plays the idle clip.
        if (x > 0.1f)
        {
            // Each CrossFade blends over half a second. Repeating the same clip every step keeps
            // it playing.
            player.animation.CrossFade(animations.right.name, 0.5f);
        }
       else if (x < -0.1f)
        {
            player.animation.CrossFade(animations.left.name, 0.5f);
        }
       
       else
        {
            player.animation.CrossFade(animations.idel.name, 0.5f);
            up = 0;
            down = 0;

        }
    }
    }

    /// <summary>
    /// Serializable, so the clips can be assigned in the inspector. Only idel, right and left are
    /// read in this file.
    /// </summary>
    [System.Serializable]
    public class Animations
    {
        public AnimationClip idel;
        public AnimationClip right;
        public AnimationClip left;
        public AnimationClip jump;
        public AnimationClip crash;
        public AnimationClip won;
    }
}
