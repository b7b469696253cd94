// Stand-in for the ad service on the object tagged admob: it answers the one message the game sends.
using UnityEngine;

public class AdmobStandIn : MonoBehaviour
{
    public void Show_More_Apps()
    {
        Debug.Log("Ads stand-in: the more-games page was asked for");
    }
}
