/*
 * Drives an animated loading image and bridges in-app purchases to the Android activity: Billing
 * forwards a full item id to Java, and the result arrives in CallBack, CancelPurchaseDlg or
 * ErrorInPurchaseDlg, each of which destroys the parent object.
 */
using UnityEngine;

public class AndroidManager : MonoBehaviour {
	private static AndroidManager _instance;
	private int counter = 0;
	private int counter1 = 0;
	public Texture2D[] tex_loading_image;
	
	/// <summary>
	/// Starts at one second, so the first frame change waits a second; after that each change waits
	/// 0.05 seconds.
	/// </summary>
	private float timercount = 1;
	public AndroidJavaObject activity;	
	private void Awake()
	{// 메시지를 유니티 엔진에서 받도록 설정
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

		// The fixed name lets the object be found and messaged under it.
		this.gameObject.name = "AndroidManager";
		_instance = this;
	}

	void Update () {


		timercount -= Time.deltaTime;		
		if(timercount < 0) {			
			timercount = 0.05f;
			
			// counter wraps at 12, so tex_loading_image needs at least 12 entries.
			this.renderer.material.mainTexture = tex_loading_image[counter];
			
			counter++;
			if(counter >= 12) {
				counter = 0;
			}
		}
	}
	
	public static AndroidManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(AndroidManager)) as AndroidManager;
				if(_instance == null)
				{
					// Awake on the new component also assigns _instance.
					_instance = new GameObject("AndroidManager").AddComponent<AndroidManager>();
					
				}
			}
			return _instance;
		}
	}

	public void PopPurchaseDlg(string itemID)
	{
	}
	
	public void SendItemAuth(string itemID)
	{
	}
	
	public void SendItemWholeAuth()
	{
	}
	
	public void SendItemUse(string itemID)
	{
	}
	
	//다음은 사용자결제기능을 처리하기 위한 부분이다.	
	public void Billing(string itemid){
		// For example "money1" becomes the full id that CallBack compares against.
		string strItem = "com.jalrerix.bbracing."+itemid;       
		activity.Call("Billing", strItem);
	}

    public void CallBack(string itemid) {
		if(itemid.CompareTo("com.jalrerix.bbracing.money1") == 0){
			
			GameDatas.USER_MONEY += 100000;
						
			Destroy (this.transform.parent.gameObject);
		}else if(itemid.CompareTo("com.jalrerix.bbracing.diamond1") == 0){
			GameDatas.USER_DIAMOND += 100;
						
			Destroy (this.transform.parent.gameObject);
		}else if(itemid.CompareTo("com.jalrerix.bbracing.money2") == 0){
			GameDatas.USER_MONEY += 500000;
						
			Destroy (this.transform.parent.gameObject);
		}else if(itemid.CompareTo("com.jalrerix.bbracing.diamond2") == 0){
			GameDatas.USER_DIAMOND += 500;
						
			Destroy (this.transform.parent.gameObject);
		}else{
			Destroy (this.transform.parent.gameObject);
		}	
		
    }

	public void CancelPurchaseDlg()
	{
		Destroy (this.transform.parent.gameObject);
	}

	public void ErrorInPurchaseDlg()
	{
		Destroy (this.transform.parent.gameObject);
	}
}
