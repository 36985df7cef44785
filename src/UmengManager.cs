/*
 * Keeps an analytics session in step with the app's lifecycle: the object survives scene loads,
 * resumes the session when created, alternates pause and resume on pause callbacks, and reports
 * quit.
 */
using UnityEngine;

public class UmengManager : MonoBehaviour
{
    bool isPause = true;

    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
    }

    void OnApplicationPause()
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
        }

        // Flipping after every callback assumes callbacks alternate and that the first one is a
        // pause.
        isPause = !isPause;
    }

    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
