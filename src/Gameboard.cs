using UnityEngine;

/// <summary>
/// Marks a board's root; the ID (1 to 16) is set in the scene.
/// </summary>
public class Gameboard : MonoBehaviour
{
    [SerializeField]
    private int id;

    public int ID
    {
        get
        {
            return this.id;
        }
    }
}
