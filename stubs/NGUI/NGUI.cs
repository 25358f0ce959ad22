// Stand-in for NGUI 2, the UI library of the menus: the widgets the game touches, as plain components with
// no rendering. Labels keep text and colour, panels and widgets their alpha; clicks arrive as the OnClick
// message.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
}

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public class UIDraggablePanel : MonoBehaviour
{
    /// <summary>
    /// Scrolls back to the start.
    /// </summary>
    public void ResetPosition()
    {
        transform.localPosition = Vector3.zero;
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellHeight = 200f;

    /// <summary>
    /// Lays the children out one under the other.
    /// </summary>
    public void Reposition()
    {
        for (var i = 0; i < transform.childCount; i++)
            transform.GetChild(i).localPosition = new Vector3(0f, -cellHeight * i, 0f);
    }
}

public static class NGUITools
{
    public static void Destroy(Object obj)
    {
        var go = obj as GameObject;
        if (go != null)
            go.transform.parent = null;
        Object.Destroy(obj);
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        var go = (GameObject)Object.Instantiate(prefab);
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }

    public static UIEventListener Get(GameObject go)
    {
        var listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    float elapsed;

    /// <summary>
    /// Fades the widget's or panel's alpha on this object to the value over the duration.
    /// </summary>
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var tween = go.GetComponent<TweenAlpha>();
        if (tween == null)
            tween = go.AddComponent<TweenAlpha>();
        tween.from = tween.Value;
        tween.to = alpha;
        tween.duration = duration;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }

    float Value
    {
        get
        {
            var panel = GetComponent<UIPanel>();
            return panel != null ? panel.alpha : GetComponent<UIWidget>().alpha;
        }
        set
        {
            var panel = GetComponent<UIPanel>();
            if (panel != null)
                panel.alpha = value;
            else
                GetComponent<UIWidget>().alpha = value;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        var factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        Value = from + (to - from) * factor;
        if (factor >= 1f)
            enabled = false;
    }
}

public class TypewriterEffect : MonoBehaviour
{
}

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;

    public void Add(string text)
    {
        textLabel.text = textLabel.text == "" ? text : textLabel.text + "\n" + text;
    }
}
