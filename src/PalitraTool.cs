/*
 * A click opens the palette group selected by palitraType.
 */
using UnityEngine;

public class PalitraTool : MonoBehaviour
{
    public PalitraType palitraType;
    public void OnClick()
    {
        PalitraController.Instance.ShowPalitra(palitraType);
    }
}
