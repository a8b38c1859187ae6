/*
 * Escape toggles a pause state that stops time and shows or hides the pause texture and its four
 * texts. Touches that end on anasayfa resume time and load scene 1, on tekrar resume and reload
 * the current scene, and on cikis quit the application. Each text acts only while enabled, which
 * is only while paused.
 */
using UnityEngine;

public class c : MonoBehaviour 
{
	[SerializeField]
	public bool pause;
	[SerializeField]
	public GUITexture pauseGUI;
	[SerializeField]
	public GUIText pauseyazi;
	[SerializeField]
	public GUIText anasayfa;
	[SerializeField]
	public GUIText tekrar;
	[SerializeField]
	public GUIText cikis;

	
	public virtual void  Start (){
		// Main hides the pause texture and the lines after it hide the texts, so play starts with
		// the menu hidden.
		this.Main();
		this.anasayfa.enabled = false;
		this.tekrar.enabled = false;
		this.cikis.enabled = false;
		this.pauseyazi.enabled = false;
	}
	
	public virtual void  Update (){
		if (Input.GetKeyUp("escape"))
		{
			if (this.pause)
			{
				this.pause = false;
			}
			else
			{
				this.pause = true;
			}
			
			if (this.pause)
			{
				Time.timeScale = 0;
				this.pauseGUI.enabled = true;
				this.anasayfa.enabled = true;
				this.tekrar.enabled = true;
				this.cikis.enabled = true;
				this.pauseyazi.enabled = true;
			}
			else
			{
				Time.timeScale = 1;
				this.pauseGUI.enabled = false;
				this.anasayfa.enabled = false;
				this.tekrar.enabled = false;
				this.cikis.enabled = false;
				this.pauseyazi.enabled = false;
			}
		}
foreach(Touch touch in Input.touches)
{
// The else chain lets one touch trigger at most one text, checked in the order anasayfa, tekrar,
// cikis.
if ( touch.phase == TouchPhase.Ended &&this.anasayfa.HitTest(touch. position))
        {
            if (this.anasayfa.enabled)
			{
				// Time is restored before loading so the new scene does not start frozen.
				Time.timeScale = 1;
				Application.LoadLevel(1);
			}

		}
else
{
if ( touch.phase == TouchPhase.Ended &&this.tekrar.HitTest(touch. position))
        {
           if (this.tekrar.enabled)
			{
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}

		}
else
{
if ( touch.phase == TouchPhase.Ended &&this.cikis.HitTest(touch. position))
        {
   
			if (this.cikis.enabled)
			{
				Application.Quit();
			}
		}

}
}
}
	}

	public void  Main (){
		this.pauseGUI.enabled = false;
	}
}
