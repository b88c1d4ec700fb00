using UnityEngine;
using UnityEngine.UI;
using Utils;

/// <summary>
/// buttons is filled in the inspector. The other fields are private and assigned nowhere in this
/// class.
/// </summary>
public class SendEventOnUIButtons : MonoBehaviour
{
    [SerializeField]
    UnityEngine.UI.Button[] buttons;

    IEventDispatcher eventDispatcher;

    Fade fade;

    int currentBoardID;

    public GameObject lockUIMessage;

    public static SendEventOnUIButtons instance;

    // Use this for initialization
    void Start()
    {
        

    }
    
    // Update is called once per frame
    void Update()
    {

    }

}
