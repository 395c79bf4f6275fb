// Stand-in for NGUI, the UI plugin, not the real one: the label text, the click listener and the
// last touch position that the scripts use. The host sends OnClick, OnPress and OnDrag itself.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UICamera
{
    /// <summary>
    /// Set by the host before it sends OnPress or OnDrag.
    /// </summary>
    public static Vector2 lastTouchPosition;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }
}
