/*
 * Stops the clip named MclarenAnimasyonu at start, then plays it each time a touch begins inside
 * the tus GUITexture.
 */
using UnityEngine;

public class MclarenAnimasyon : MonoBehaviour 
{
	[SerializeField]
	public GUITexture tus;
	
	public virtual void  Start (){
		animation.Stop("MclarenAnimasyonu");
	}
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Began &&this.tus.HitTest(touch. position))
        {
            animation.Play("MclarenAnimasyonu");
        }
}
	}
	
	public void  Main (){
	}
}
