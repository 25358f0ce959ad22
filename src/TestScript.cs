/*
 * Writes a fixed message to the Unity log when Print is called.
 */
using UnityEngine;

public class TestScript : MonoBehaviour 
{
	public void Print()
	{
		Debug.Log("Print");
	}
}
