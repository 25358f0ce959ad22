using UnityEngine;

/// <summary>
/// Each click appends a numbered line (Test1, Test2 and so on) to the console list.
/// </summary>
public class TestButton : MonoBehaviour {
    public UITextList console;
    int count;

    void OnClick()
    {
        console.Add("Test" + ++count);
    }
}
