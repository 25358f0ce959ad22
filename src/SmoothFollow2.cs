using UnityEngine;

 
public class SmoothFollow2 : MonoBehaviour 
{
 
  // The target we are following
  public Transform target;
  // The distance behind the target
  public float distance = 3.0f;
  // the height we want the camera to be above the target
  public float height = 3.0f;
  /// <summary>
  /// Scales how fast the position closes the gap; Lerp uses damping times the frame time, so higher
  /// values follow more tightly.
  /// </summary>
  public float damping = 5.0f;
  public bool smoothRotation = true;
  public float rotationDamping = 10.0f;

  // Update is called once per frame
  void Update () {
    // Goal point is in the target's local space: height units up and distance units behind its
    // forward axis.
    Vector3 wantedPosition = target.TransformPoint(0, height, -distance);
    transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
        
    if (smoothRotation) 
    {
        Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
        transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime*rotationDamping);
    }
    else transform.LookAt (target, target.up);
  }
}
