/*
 * Logs the object's local scale every frame while an enabled TweenScale is attached.
 */
using UnityEngine;

public class MainUIUpdate : MonoBehaviour {

   void  Update()
    {

       TweenScale ts= GetComponent<TweenScale>();
       if (ts != null && ts.enabled)
       {
          
           MDebug.Log(transform.localScale.ToString());
       }
    }
}
