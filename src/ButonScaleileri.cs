/*
 * Shows HighButton on this object's GUITexture while a touch begins on the GUITexture named
 * "ileri" and SmallButton otherwise. Awake replaces any Inspector value of ileri with that lookup,
 * and Awake runs before Start.
 */
using UnityEngine;

public class ButonScaleileri : MonoBehaviour 
{
	[SerializeField]
	public Texture2D HighButton;
	[SerializeField]
	public GUITexture ileri;
	[SerializeField]
	public Texture2D SmallButton;
	
	public virtual void  Start (){
		guiTexture.texture = this.SmallButton;
	}
	
	public virtual void  Awake (){
		this.ileri = GameObject.Find("ileri").guiTexture;
	}
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Began &&this.ileri.HitTest(touch. position))
        {
            guiTexture.texture = this.HighButton;
        }
else
{
// This reset fires for an ended touch anywhere on screen, not only over ileri, so lifting any
// finger restores SmallButton.
if ( touch.phase == TouchPhase.Ended &&this.ileri != null)
{
guiTexture.texture = this.SmallButton;
}
}
}
	}
	
	public void  Main (){
	}
}
