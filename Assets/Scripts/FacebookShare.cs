/*
 * Opens the Facebook sharer page through Application.OpenURL, with a store link, caption and
 * description as query parameters, or opens a fixed page for liking.
 */
using System;
using UnityEngine;

[Serializable]
public class FacebookShare : MonoBehaviour
{
    public FacebookShare()
    {
    }

    public virtual void facebook_share()
    {
        // The share entry point uses the store-link variant, not share_Image.
        share_Appstore_link();
    }

    public virtual void share_Image()
    {
        string sharer = "https://www.facebook.com/sharer/sharer.php?";
        string link = "u=" + "http://classroomclipart.com/images/gallery/Clipart/Animals/Cat_Clipart/cat-kitten-910.jpg";
        string caption = "&caption=" + WWW.EscapeURL("Good3");
        // Each caption value is escaped on its own, then the joined query is passed through
        // Uri.EscapeUriString before opening.
        Application.OpenURL(sharer + Uri.EscapeUriString(link + caption));
    }

    public virtual void share_Appstore_link()
    {
        string sharer = "https://www.facebook.com/sharer/sharer.php?";
        string link = "u=" + "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";
        string caption = "&caption=" + WWW.EscapeURL("Good3");
        string description = "&description=" + WWW.EscapeURL("Good2");
        Application.OpenURL(sharer + Uri.EscapeUriString(link + caption + description));
    }

    public virtual void FacebookLike()
    {
        Application.OpenURL("https://www.facebook.com/Sample-Games-Page/");
    }
}
