/*
 * A scene-wide entry point that opens the buy-level and OK dialogs by filling them in and
 * activating their objects. Awake publishes it as Instance and OnDestroy clears it.
 */
using UnityEngine;

public class WindowMaster : MonoBehaviour
{
    [SerializeField] private WindowBuyLevel windowBuyLevel;
    [SerializeField] private OkWindow okWindow;

    public static WindowMaster Instance { get; private set; }
   
    public void ShowBuyLevelWindow(Level level)
    {
		// The level is set first, so the label and its colour are ready when the dialog appears.
		windowBuyLevel.SetLevel(level);
        windowBuyLevel.gameObject.SetActive(true);
    }

    public void ShowOkWindow(string text)
    {
        okWindow.Text = text;
        okWindow.gameObject.SetActive(true);
    }

    private void Awake()
	{
		Instance = this;
	}
	
	private void OnDestroy()
	{
		Instance = null;
	}
	
}
