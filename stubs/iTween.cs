// Stand-in for the iTween tween library, not the real one: Hash, and RotateBy for what the hint
// graphic asks: a turn on z by the amount times 360 degrees over "time" seconds after "delay",
// eased in and out (quadratic) and ping-pong, driven by the engine's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum LoopType { none, loop, pingPong }

    Hashtable args;
    Quaternion start;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    void Start()
    {
        start = transform.rotation;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float sweeps = (elapsed - Convert.ToSingle(args["delay"])) / Convert.ToSingle(args["time"]);
        if (sweeps < 0)
            return;
        // 0 to 1 on the way out, 1 to 0 on the way back.
        float p = 1 - Math.Abs(sweeps % 2 - 1);
        float eased = p < 0.5f ? 2 * p * p : 1 - 2 * (1 - p) * (1 - p);
        transform.rotation = start * Quaternion.Euler(0, 0, Convert.ToSingle(args["z"]) * 360 * eased);
    }
}
