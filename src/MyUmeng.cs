/*
 * On start, unless purchases run in debug mode, starts Umeng analytics with the stored app key and
 * the LianTongWoYueDu channel name.
 */
using UnityEngine;

public class MyUmeng : MonoBehaviour
{
    private static string appKey = "YOUR_UMENG_APP_KEY";
    private static string YiDong_MM = "Yidong-MM" ;
    private static string Dianxing = "Dianxing" ;
    private static string LianTong = "Liantong" ;
    private static string LianTongWoYueDu = "Liantong-WoYueDu" ;
    private static string MOL = "MOL-Store";
    private static string Mopo = "MaoPaoKe";
    private static string Xiaomi = "XiaoMi";

	// Use this for initialization
	void Start ()
    {
        if(PurchaseAndroid.IsPurchaseDebug == false )
        {
            Umeng.Analytics.StartWithAppKeyAndChannelId(appKey, LianTongWoYueDu);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
