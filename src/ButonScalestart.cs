/*
 * Shows HighButton on this object's GUITexture while a touch begins on the GUITexture named
 * "startt" and SmallButton otherwise. Awake replaces any Inspector value of startt with that
 * lookup, and Awake runs before Start.
 */
using UnityEngine;

public class ButonScalestart : MonoBehaviour 
{
	[SerializeField]
	public Texture2D HighButton;
	[SerializeField]
	public GUITexture startt;
	[SerializeField]
	public Texture2D SmallButton;
	
	public virtual void  Start (){
		guiTexture.texture = this.SmallButton;
	}
	
	public virtual void  Awake (){
		this.startt = GameObject.Find("startt").guiTexture;
	}
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Began &&this.startt.HitTest(touch. position))
        {
            guiTexture.texture = this.HighButton;
        }
else
{
// This reset fires for an ended touch anywhere on screen, not only over startt, so lifting any
// finger restores SmallButton.
if ( touch.phase == TouchPhase.Ended &&this.startt != null)
{
guiTexture.texture = this.SmallButton;
}
}
}
	}
	
	public void  Main (){
	}
}
