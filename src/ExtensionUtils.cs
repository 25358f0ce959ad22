using UnityEngine;

public static class ExtensionUtils
{
    public static float Trunc(this float value, int precision)
    {
        var pow = Mathf.Pow(10f, precision);
        return Mathf.Round(value * pow) / pow;
    }

    public static bool IsNan(this Vector3 vector)
    {
        return (float.IsNaN(vector.x) && float.IsNaN(vector.y) && float.IsNaN(vector.z));
    }

    public static void Assert(bool condition, string message)
    {
#if UNITY_EDITOR
		if( !condition )
		{
			Debug.LogError( "Assert failed = " + message );
			Debug.Break();
		}
#endif
    }

    public static T GetOrAddComponent<T> (this GameObject go) where T : MonoBehaviour {
        var result = go.GetComponent<T>();
		if( result == null )
		{
            result = go.AddComponent<T>();
		}
		
		return result;
	}

}
