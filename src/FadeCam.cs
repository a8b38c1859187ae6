/*
 * Runs an on-screen menu that switches between six cameras behind a fade made by drawing
 * fadeOutTexture over the whole screen. OnGUI draws either a hint box or the camera buttons, and
 * in both cases moves alpha toward fadeDir and draws the overlay at that opacity. A button for a
 * camera that is not yet enabled starts SwitchCam, which fades out for one second, enables only
 * that camera, sets which text renderers show, then makes the overlay opaque and fades it in.
 * Start calls Main first so the text objects are found before they are hidden.
 */
using UnityEngine;
using System.Collections;

public class FadeCam : MonoBehaviour 
{
	
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.3f;
	
	/// <summary>
	/// GUI.depth draws lower values on top, so -1000 keeps the overlay above other OnGUI output.
	/// </summary>
	public int drawDepth = -1000;
	
	public Camera MainCamera;
	public Camera DecalCamera;
	public Camera CookerCamera;
	public Camera ClockCamera;
	public Camera TVCamera;
	public Camera DirtyCamera;
	
	/// <summary>
	/// Starts at 1 so the scene opens fully covered by the overlay.
	/// </summary>
	private float alpha = 1.0f;
	
	/// <summary>
	/// -1 lowers alpha each frame (fade in, overlay vanishes) and 1 raises it (fade out, overlay
	/// covers).
	/// </summary>
	private int fadeDir = -1;
	
	private TextMesh[] Txt;
	
	private GameObject TxtSpec;
	
	private GameObject Stats;
	
	public bool HideMenu = true;

	
	public virtual void  OnGUI (){
		
		if (this.HideMenu)
		{
		
			GUI.Box(new Rect(15, 10, 200, 25), "Press Space to display menu");
			// Alpha moves by fadeSpeed per second and is clamped to 0..1; at the default 0.3 a
			// fade from 1 to 0 takes about 3.3 seconds.
			this.alpha = this.alpha + this.fadeDir * this.fadeSpeed * Time.deltaTime;
			this.alpha = Mathf.Clamp01(this.alpha);
			var color = GUI.color;
			color.a = this.alpha;
			GUI.color = color;
			GUI.depth = this.drawDepth;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.fadeOutTexture);
		}
		else
		{
		
			GUI.Box(new Rect(10, 10, 130, 210), "Discover Substance");
			if (GUI.Button(new Rect(15, 40, 120, 25), "Size reduction"))
			{
				if (!this.TVCamera.enabled)
				{
					this.StartCoroutine(this.SwitchCam(this.TVCamera));
				}
			}
			
			if (GUI.Button(new Rect(15, 70, 120, 25), "Animation"))
			{
				if (!this.ClockCamera.enabled)
				{
					this.StartCoroutine(this.SwitchCam(this.ClockCamera));
				}
			}
			
			if (GUI.Button(new Rect(15, 100, 120, 25), "Bitmap boosting"))
			{
				if (!this.DecalCamera.enabled)
				{
					this.StartCoroutine(this.SwitchCam(this.DecalCamera));
				}
			}
			
			if (GUI.Button(new Rect(15, 130, 120, 25), "Complex blending"))
			{
				if (!this.CookerCamera.enabled)
				{
					this.StartCoroutine(this.SwitchCam(this.CookerCamera));
				}
			}
			
			if (GUI.Button(new Rect(15, 160, 120, 25), "Get dirty !"))
			{
				if (!this.DirtyCamera.enabled)
				{
					this.StartCoroutine(this.SwitchCam(this.DirtyCamera));
				}
			}
			
			if (GUI.Button(new Rect(15, 190, 120, 25), "Free camera"))
			{
				if (!this.MainCamera.enabled)
				{
					this.StartCoroutine(this.SwitchCam(this.MainCamera));
				}
			}
			
			// The same fade step runs while the menu shows, so the overlay keeps fading whichever
			// branch is drawn.
			this.alpha = this.alpha + this.fadeDir * this.fadeSpeed * Time.deltaTime;
			this.alpha = Mathf.Clamp01(this.alpha);
			var menuColor = GUI.color;
			menuColor.a = this.alpha;
			GUI.color = menuColor;
			GUI.depth = this.drawDepth;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.fadeOutTexture);
		}
	}
	
	public virtual void  fadeIn (){
		this.fadeDir = -1;
	}
	
	public virtual void  fadeOut (){
		this.fadeDir = 1;
	}
	
	/// <summary>
	/// Main must run before the renderer loops because Txt and Stats are only set there; MainCamera
	/// is left enabled as the first view.
	/// </summary>
	public virtual void  Start (){
		this.Main();
		this.alpha = 1;
		this.fadeIn();
		this.DecalCamera.enabled = false;
		this.ClockCamera.enabled = false;
		this.CookerCamera.enabled = false;
		this.DirtyCamera.enabled = false;
		this.TVCamera.enabled = false;
		((Renderer) Stats.GetComponent(typeof(Renderer) )).enabled = false;
foreach(TextMesh textMesh in Txt)
{
((Renderer) textMesh.GetComponent(typeof(Renderer) )).enabled = false;
}

	}
	
	/// <summary>
	/// Within the one-second wait at speed 0.3, alpha rises by at most about 0.3 before the switch
	/// happens.
	/// </summary>
	public virtual IEnumerator  SwitchCam ( Camera Cam  ){
		this.fadeOut();
		yield return new WaitForSeconds (1);
		// The buttons are only drawn while HideMenu is false, so a switch started from the menu
		// hides it again.
		this.HideMenu = !this.HideMenu;
		this.alpha = 0;
		this.MainCamera.enabled = false;
		this.DecalCamera.enabled = false;
		this.ClockCamera.enabled = false;
		this.CookerCamera.enabled = false;
		this.DirtyCamera.enabled = false;
		this.TVCamera.enabled = false;
		Cam.enabled = true;
		// All TextMesh renderers are hidden for the main and dirty cameras and shown for the other
		// four.
		if (Cam == this.MainCamera || Cam == this.DirtyCamera)
		{
foreach(TextMesh textMesh in Txt)
{
((Renderer) textMesh.GetComponent(typeof(Renderer) )).enabled = false;
}
		}
		else
		{
foreach(TextMesh textMesh in Txt)
{
((Renderer) textMesh.GetComponent(typeof(Renderer) )).enabled = true;
}
		}
		// The TV_Decal_Plane renderer is shown only with the TV camera.
		if (Cam == this.TVCamera)
		{
			((Renderer) Stats.GetComponent(typeof(Renderer) )).enabled = true;
		}
		else
		{
			((Renderer) Stats.GetComponent(typeof(Renderer) )).enabled = false;
		}
		// This runs after the Txt loop, so with the dirty camera the TextDirty renderer ends
		// enabled even if it carries one of the TextMesh objects hidden just above.
		if (Cam == this.DirtyCamera)
		{
			((Renderer) TxtSpec.GetComponent(typeof(Renderer) )).enabled = true;
		}
		this.alpha = 1;
		this.fadeIn();
	}
	
	public virtual void  Update (){
		// Space flips the same flag as SwitchCam, toggling between the hint box and the menu.
		if (Input.GetKeyDown("space"))
		{
			this.HideMenu = !this.HideMenu;
		}
	}
	
	public void  Main (){
		// Txt is filled once, so TextMesh objects created or activated later are not shown or
		// hidden by the loops.
		this.Txt = Object.FindObjectsOfType(typeof(TextMesh)) as TextMesh[];
		this.TxtSpec = GameObject.Find("TextDirty" );
		this.Stats = GameObject.Find("TV_Decal_Plane" );
	}
}
