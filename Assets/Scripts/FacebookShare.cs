using System;
using UnityEngine;

[Serializable]
public class FacebookShare : MonoBehaviour
{
    public FacebookShare()
    {
    }

    /// <summary>
    /// The share button posts the store link. share_Image is a separate entry point.
    /// </summary>
    public virtual void facebook_share()
    {
        share_Appstore_link();
    }

    public virtual void share_Image()
    {
        string text = "https://www.facebook.com/sharer/sharer.php?";
        string text2 = "u=" + "http://classroomclipart.com/images/gallery/Clipart/Animals/Cat_Clipart/cat-kitten-910.jpg";
        string text3 = "&caption=" + WWW.EscapeURL("Good3");
        // The parameters are joined first, then escaped together and appended after the sharer's
        // query start.
        Application.OpenURL(text + Uri.EscapeUriString(text2 + text3));
    }

    public virtual void share_Appstore_link()
    {
        string text = "https://www.facebook.com/sharer/sharer.php?";
        string text2 = "u=" + "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";
        string text3 = "&caption=" + WWW.EscapeURL("Good3");
        string text4 = "&description=" + WWW.EscapeURL("Good2");
        Application.OpenURL(text + Uri.EscapeUriString(text2 + text3 + text4));
    }

    public virtual void FacebookLike()
    {
        // Opens the page through the platform's URL handler.
        Application.OpenURL("https://www.facebook.com/Sample-Games-Page/");
    }
}
