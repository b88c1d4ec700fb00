/*
 * Each Start sets the referenced UI Text to the string LanguageLocalisation returns for the
 * serialized textFilePath key.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocaliseText : MonoBehaviour {

    [SerializeField]
    private Text text;

    [SerializeField]
    private string textFilePath;

    // Use this for initialization
    void Start () {
        text.text = LanguageLocalisation.GetLanguageText (textFilePath);
    }

}
