/*
 * Each physics step rotates the object by rotationAxis as Euler degrees, and keeps its child 2D
 * collider enabled only while rotating; e.g. (0,0,2) at a 0.02 s step turns 100 degrees per
 * second.
 */
using UnityEngine;

public class RotateOnAxis : MonoBehaviour
{

    [SerializeField] public Vector3 rotationAxis;
    public bool shouldRotate = true;
    private Collider2D myCollider;

    // Use this for initialization
    void Awake()
    {
        myCollider = GetComponentInChildren<Collider2D>();
    }

    void FixedUpdate()
    {
        if (shouldRotate)
        {
            myCollider.enabled = true;
            transform.Rotate(rotationAxis);
        }
        else
        {
            myCollider.enabled = false;
        }

    }
}
