/*
 * Opens the url set in the inspector, through Unity, when the button is clicked.
 */
using UnityEngine;

public class PrivacyTermsButton : MonoBehaviour
{
    public string url;

    public void OnClick()
    {
        Application.OpenURL(url);
    }
}
