using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides its object's Text, then shows it after a short wait.
/// </summary>
public class DownTimeShowUIScript : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().enabled = false;
        Invoke("ShowText", 3);
    }

    void ShowText()
    {
        GetComponent<Text>().enabled = true;
    }
}
