using System.Collections.Generic;
using UnityEngine;

public class WindowManager : MonoBehaviour
{
    /// <summary>
    /// The stack is static and outlives scenes, so windows destroyed with the old scene are dropped
    /// from the top.
    /// </summary>
    public void OnLevelWasLoaded(int level)
    {
        ClearOld();
    }

    private class WindowObject
    {
        public GameObject gameObject;
        public bool isAddedToStack;
    }

    private static Stack<WindowObject> stack = new Stack<WindowObject>();

    /// <summary>
    /// Pops only destroyed entries on top (Unity compares them equal to null) and stops at the
    /// first live one.
    /// </summary>
    private static void ClearOld()
    {
        while (stack.Count > 0 && stack.Peek().gameObject == null)
            stack.Pop();
    }

    //Pushes a new UI panel on the stack.
    //addToStack decides if the panel added to the stack should be the old or the new panel.
    //Not adding it to the stack is usefull if you have an already active panel that is your main panel but
    //has some child panels that should be changed above it. Make sure the child panels are added to the stack.
    public static void Push(GameObject go, bool addToStack = true)
    {
        ClearOld();

        // Pushing the current top again is ignored, so it never appears twice in a row.
        if (go == Peek)
            return;

        var window = new WindowObject();
        window.gameObject = go;
        window.isAddedToStack = addToStack;

        var old = Peek;
        stack.Push(window);
        if (old != null) old.SetActive(false);
    }

    public static int Count
    {
        get { return stack.Count; }
    }

    public static GameObject Peek
    {
        get { return stack.Count > 0 ? stack.Peek().gameObject : null; }
    }

    private static WindowObject PeekWindow
    {
        get { return stack.Count > 0 ? stack.Peek() : null; }
    }

    /// <summary>
    /// Removes the top entry, then discards entries pushed with addToStack false, so "back" lands
    /// on the first stacked panel and reactivates it. The removed panel is returned, not hidden
    /// here; null on an empty stack.
    /// </summary>
    public static GameObject Pop()
    {
        var oldPanel = stack.Count > 0 ? stack.Pop() : null;
        var curPanel = PeekWindow;
        while (curPanel != null && !curPanel.isAddedToStack)
        {
            stack.Pop();
            curPanel = PeekWindow;
        }
        if (curPanel != null) curPanel.gameObject.SetActive(true);
        return oldPanel != null ? oldPanel.gameObject : null;
    }


}
