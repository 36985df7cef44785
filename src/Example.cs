using UnityEngine;

public class Example : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // begin game analize
        Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store");

        // enable debug log output
        Umeng.Analytics.SetLogEnabled(true);


        Umeng.GA.StartLevel("your level name");
    }
}
