/*
 * Rotates this object to a fixed world Euler angle when a watched object's local scale matches a
 * configured vector; the check runs only at Start and in SetObject, never per frame.
 */
using UnityEngine;

public class RotateOnScale : MonoBehaviour
{
    [SerializeField]
    private GameObject objectToListenTo;
    [SerializeField]
    private Vector3 scaleToListenTo;
    [SerializeField]
    private Vector3 eulerAngles;

    public void SetObject(GameObject obj)
    {
        objectToListenTo = obj;
        CheckRotate();
    }

    void Start()
    {
        CheckRotate();
    }

    private void CheckRotate()
    {
        if (objectToListenTo != null)
        {
            // Unity's Vector3 equality tolerates tiny float differences, so a near match also
            // counts.
            if (objectToListenTo.transform.localScale == scaleToListenTo)
            {
                transform.eulerAngles = eulerAngles;
            }
        }
    }
}
