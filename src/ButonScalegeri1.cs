/*
 * Shows HighButton on this object's GUITexture while a touch begins on the GUITexture named "elfo"
 * and SmallButton otherwise. Awake replaces any Inspector value of elfo with that lookup, and
 * Awake runs before Start.
 */
using UnityEngine;

public class ButonScalegeri1 : MonoBehaviour 
{
	[SerializeField]
	public Texture2D HighButton;
	[SerializeField]
	public GUITexture elfo;
	[SerializeField]
	public Texture2D SmallButton;
	
	public virtual void  Start (){
		guiTexture.texture = this.SmallButton;
	}
	
	public virtual void  Awake (){
		this.elfo = GameObject.Find("elfo").guiTexture;
	}
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Began &&this.elfo.HitTest(touch. position))
        {
            guiTexture.texture = this.HighButton;
        }
else
{
// This reset fires for an ended touch anywhere on screen, not only over elfo, so lifting any
// finger restores SmallButton.
if ( touch.phase == TouchPhase.Ended &&this.elfo != null)
{
guiTexture.texture = this.SmallButton;
}
}
}
	}
	
	public void  Main (){
	}
}
