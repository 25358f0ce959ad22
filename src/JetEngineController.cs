using UnityEngine;

/// <summary>
/// A jet engine fitted to a hull, with the data it was made from.
/// </summary>
public class JetEngineController : MonoBehaviour
{
    public CachedMonoBehaviour parentCachedMonoBehaviour;

    public JetEngineData ParentData { get; set; }
}
