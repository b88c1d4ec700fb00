/*
 * On enable, places this object at viewport point (x, y) of the main camera, where (0.5, 0.5) is
 * the screen centre, with z forced to 0.
 */
using UnityEngine;

public class PositionWorldUIElement : MonoBehaviour
{
    [SerializeField]
    private float x;

    [SerializeField]
    private float y;

    private void OnEnable()
    {
        Vector3 pos = Camera.main.ViewportToWorldPoint(new Vector3(x, y, 0));
        pos.z = 0;
        transform.position = pos;
    }
}
