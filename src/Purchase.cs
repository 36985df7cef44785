/*
 * Shows a looping loading animation while a purchase is processing. It forwards a product id to
 * PurchaseAndroid: in debug mode straight to its callback, otherwise as a numbered Java "Buy"
 * call. m_stateID is static, so once it is set back to MAIN, each such object destroys its parent
 * on its next Update.
 */
using UnityEngine ;
using System . Collections ;

public class Purchase : MonoBehaviour
{
    public enum StateID
    { 
        MAIN , 
        Processing ,
    } ;

   /// <summary>
   /// Defaults to MAIN, the first enum member, so an instance whose state was never set to
   /// Processing removes its parent on its first frame.
   /// </summary>
   public static StateID m_stateID ;

   private float timercount = 1.0f;

   private int counter = 0 ;
   public Texture2D[] tex_loading_image;

   private AndroidJavaObject activity1;

   void Start ()
   {
   }
	// Update is called once per frame
	void Update ()
    {
	  if (m_stateID == StateID.Processing )
	  {
        // The first frame swap waits out the initial 1 second; after that, frames change every
        // 0.05 seconds and cycle through indices 0 to 11, so tex_loading_image needs at least 12
        // entries.
        timercount -= Time.deltaTime;
        if (timercount < 0)
        {
          timercount = 0.05f;
          renderer.material.mainTexture = tex_loading_image[counter];
          counter ++ ;
          if (counter >= 12)
          {
            counter = 0;
          }
        }
	  }
      else if (m_stateID == StateID.MAIN )
      {
        Destroy(transform.parent.gameObject);
      }
	}

   public void PurchaseItem(string id )
   {
       m_stateID = StateID.Processing;

       int priceItem = 0 ;
       int gold = 0 ;
       int buyIndex = -1 ;
       // id ,   price  , gold  ,    type ,
       // ......lightning 
       if (id == "com.Jalrerix.bbracing.diamond1")
       {
           priceItem = 200 ;
           gold = 0 ;
           buyIndex = 0 ;
       }
       else if (id == "com.Jalrerix.bbracing.money1")
       {
           priceItem = 200 ;
           gold = 0;
           buyIndex = 2;
       }
       // ......Power
       else if (id == "com.Jalrerix.bbracing.diamond2")
       {
           priceItem = 600 ;
           gold = 0;
           buyIndex = 1;
       }
       else if(id == "com.Jalrerix.bbracing.money2"  )
       {
           priceItem = 600 ;
           gold = 0;
           buyIndex = 3;
       }

      if(PurchaseAndroid.IsPurchaseDebug == true)
      {
          PurchaseAndroid.Instance.AndroidCallback(id);
      }
      else
      {
          // An unrecognised id leaves buyIndex at -1, so nothing is sent and the state stays
          // Processing.
          if (buyIndex != -1 )
          {
              PurchaseAndroid.activity.Call ("Buy" ,buyIndex);
          }
      }
   }
}
