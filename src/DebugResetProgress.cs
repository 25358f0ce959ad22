/*
 * Reset deletes every PlayerPrefs key, which wipes both stored currency balances.
 */
using UnityEngine;

public class DebugResetProgress : MonoBehaviour {

	public void Reset () {
		PlayerPrefs.DeleteAll();
	}
}
