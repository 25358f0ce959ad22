/*
 * Opens a fixed web page in the browser when the object is clicked.
 */
using UnityEngine;

public class Watermark : MonoBehaviour 
{
	private void OnClick()
	{
		Application.OpenURL("http://www.game-site.example/");
	}

}
