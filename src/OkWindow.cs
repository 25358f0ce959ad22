using UnityEngine;

/// <summary>
/// A message window; a click closes it.
/// </summary>
public class OkWindow : MonoBehaviour
{
    public UILabel label;

    public string Text
    {
        get { return label.text; }
        set { label.text = value; }
    }

    private void OnClick()
    {
        gameObject.SetActive(false);
    }
}
