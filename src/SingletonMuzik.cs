/*
 * Keeps one instance of this object alive across scene loads; any later copy destroys its own
 * GameObject in Awake.
 */
using UnityEngine;

public class SingletonMuzik : MonoBehaviour 
{
	
	[System.NonSerialized]
	private static SingletonMuzik obje = null;
	
	public virtual void  Awake (){
		if (obje == null)
		{
			obje = this;
			Object.DontDestroyOnLoad(this);
		}
		else
		{
			if (this != obje)
				Object.Destroy(this.gameObject);
		}
	}
	
	public virtual void  OnLevelWasLoaded ( int level  ){
		// Entering GoDrift, Otopark or Map clears obje before destroying the kept instance, so a
		// copy in a later scene can register anew.
		if (Application.loadedLevelName == "GoDrift")
		{
			obje = null;
			Object.Destroy(this.gameObject);
		}
		else
		{
			if (Application.loadedLevelName == "Otopark")
			{
				obje = null;
				Object.Destroy(this.gameObject);
			}
			else
			{
				if (Application.loadedLevelName == "Map")
				{
					obje = null;
					Object.Destroy(this.gameObject);
				}
			}
		}
	}
	
	public void  Main (){
	}
}
