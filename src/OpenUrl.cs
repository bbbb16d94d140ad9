/*
 * Opens andoidURL through Application.OpenURL when OnClick is received.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour {

    public string andoidURL;
    public string iosURL;

	void OnClick()
    {
        Application.OpenURL(andoidURL);
    }

}
