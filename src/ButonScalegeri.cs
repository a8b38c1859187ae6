/*
 * Shows HighButton on this object's GUITexture while a touch begins on the GUITexture named "geri"
 * and SmallButton otherwise. Awake replaces any Inspector value of geri with that lookup, and
 * Awake runs before Start.
 */
using UnityEngine;

public class ButonScalegeri : MonoBehaviour 
{
	[SerializeField]
	public Texture2D HighButton;
	[SerializeField]
	public GUITexture geri;
	[SerializeField]
	public Texture2D SmallButton;
	
	public virtual void  Start (){
		guiTexture.texture = this.SmallButton;
	}
	
	public virtual void  Awake (){
		this.geri = GameObject.Find("geri").guiTexture;
	}
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Began &&this.geri.HitTest(touch. position))
        {
            guiTexture.texture = this.HighButton;
        }
else
{
// This reset fires for an ended touch anywhere on screen, not only over geri, so lifting any
// finger restores SmallButton.
if ( touch.phase == TouchPhase.Ended &&this.geri != null)
{
guiTexture.texture = this.SmallButton;
}
}
}
	}
	
	public void  Main (){
	}
}
