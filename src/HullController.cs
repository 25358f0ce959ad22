/*
 * A component holding a reference to the hull's main jet engine.
 */
using UnityEngine;

public class HullController : MonoBehaviour
{
    public JetEngineController mainEngin;
}
