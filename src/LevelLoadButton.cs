/*
 * Loads the next scene in build order after the current one when a touch begins inside the tus
 * GUITexture.
 */
using UnityEngine;

public class LevelLoadButton : MonoBehaviour 
{
	[SerializeField]
	public GUITexture tus;
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Began &&this.tus.HitTest(touch. position))
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
}
	}
	
	public void  Main (){
	}
}
