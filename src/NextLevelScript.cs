/*
 * Loads build index 1, not a scene relative to the current one, whenever a touch begins inside the
 * tusLevel GUITexture.
 */
using UnityEngine;

public class NextLevelScript : MonoBehaviour 
{
	[SerializeField]
	public GUITexture tusLevel;
	[SerializeField]
	public int i;
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
foreach(Touch touch in Input.touches)
{
if ( touch.phase == TouchPhase.Began &&this.tusLevel.HitTest(touch. position))
        {
            Application.LoadLevel(1);
        }
}
	}
	
	public void  Main (){
	}
}
