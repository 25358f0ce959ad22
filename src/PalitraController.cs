/*
 * Shows or hides the palette panel and picks which one of its object groups is visible.
 */
using UnityEngine;

public class PalitraController : MonoBehaviour
{

    public static PalitraController Instance { get; private set; }

    public GameObject palitra;

    public GameObject[] objectsGroup;


    void Awake()
    {
        Instance = this;
    }

    public void ShowPalitra(bool show)
    {
        if (palitra.activeSelf != show)
        {
            palitra.SetActive(show);
        }
    }

    public void ShowPalitra(PalitraType type)
    {
        // The enum value is the group index: 2 activates objectsGroup[2] and hides every other
        // group; an out-of-range value hides all groups, and the panel then opens.
        var palitraNumberGroup = (int)type;


        for (var i = 0; i < objectsGroup.Length; i++)
        {
            var toShow = palitraNumberGroup == i;

            if (objectsGroup[i].activeSelf != toShow)
            {
                objectsGroup[i].SetActive(toShow);
            }
        }
        ShowPalitra(true);
    }

    public void TogglePalitra()
    {
        palitra.SetActive(!palitra.activeSelf);
    }
}
