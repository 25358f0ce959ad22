/*
 * A MonoBehaviour base that looks up its Rigidbody, Collider and Transform on first access and
 * keeps them in fields. The parent, position, rotation and scale properties all forward to the
 * cached Transform, so subclasses can reach it without repeated lookups.
 */
using UnityEngine;

public class CachedMonoBehaviour : MonoBehaviour
{
    protected Rigidbody cachedRigidbody;
    private Collider cachedCollider;
    protected Transform cachedTransform;
	
    public Rigidbody CachedRigidbody
    {
        get
        {
            // If the object has no Rigidbody, the field stays null and the lookup repeats on every
            // access.
            if (cachedRigidbody == null)
                cachedRigidbody = rigidbody;
            return cachedRigidbody;
        }
    }

    public Collider CachedCollider
    {
        get
        {
            if (cachedCollider == null)
                cachedCollider = collider;
            return cachedCollider;
        }
    }
	
    public Transform CachedTransform
    {
        get
        {
            if (cachedTransform == null)
                cachedTransform = base.transform;
            return cachedTransform;
        }
    }

    public Transform ParentCachedTransform
    {
        get { return CachedTransform.parent; }
        set { CachedTransform.parent = value; }
    }

    public Vector3 LocalPosition
    {
        get { return CachedTransform.localPosition; }
        set { CachedTransform.localPosition = value; }
    }
	
    public Vector3 Position
    {
        get { return CachedTransform.position; }
        set { CachedTransform.position = value; }
    }
	
    public Quaternion Rotation
    {
        get { return CachedTransform.rotation; }
        set { CachedTransform.rotation = value; }
    }
	
    public Vector3 LocalScale
    {
        get { return CachedTransform.localScale; }
        set { CachedTransform.localScale = value; }
    }

    /// <summary>
    /// Object.Instantiate on a component clones its whole GameObject and returns the copy's
    /// matching component, which is cast back here.
    /// </summary>
    public CachedMonoBehaviour Instantiate()
    {
        return (CachedMonoBehaviour)Instantiate(this);
    }
}
