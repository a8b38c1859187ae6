/*
 * Plays this object's default animation each time a touch ends inside the GUITexture assigned to
 * tus.
 */
using UnityEngine;

public class AnimationCamera : MonoBehaviour 
{
	[SerializeField]
	public GUITexture tus;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Ended &&this.tus.HitTest(touch. position))
        {
            animation.Play();
}
}
}
	
	public void  Main (){
	}
}
