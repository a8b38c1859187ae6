/*
 * Scores drifting from the ground contact of the WheelCollider on this object while changing the
 * sideways friction of the two rear wheels. Start saves the rear wheels' starting stiffness in sag
 * and sol. Each frame Update reads the absolute sideways slip: at 0.4 or more it loosens both rear
 * wheels and adds to the score, below it restores grip and the saved stiffness. The score is
 * stored in PlayerPrefs under "skor" and drawn by OnGUI.
 */
using UnityEngine;

public class Skor : MonoBehaviour 
{
	[SerializeField]
	public int skor;
	[SerializeField]
	public GUIStyle sekil;
	[SerializeField]
	public float sag;
	[SerializeField]
	public float sol;
	[SerializeField]
	public WheelCollider Wheel_RR;
	[SerializeField]
	public WheelCollider Wheel_RL;
	private float sidewaysSlip;
	private float exactScore;
	
	public virtual void  Start (){
		// Sets normal speed so scoring is not blocked by a time scale of 0 left over from before.
		Time.timeScale = 1f;
		this.sag = this.Wheel_RR.sidewaysFriction.stiffness;
		this.sol = this.Wheel_RL.sidewaysFriction.stiffness;
		this.skor = 0;
	}
	
	public virtual void  Update (){
		WheelHit hit;
		((WheelCollider) this.transform.GetComponent(typeof(WheelCollider) )).GetGroundHit(out hit);
		this.sidewaysSlip = Mathf.Abs(hit.sidewaysSlip);
		WheelFrictionCurve friction;
		// Slip of 0.4 or more counts as a drift; the else branch's own test always holds when
		// reached, so each frame takes one of the two paths.
		if (!(0.4f > this.sidewaysSlip))
		{
			// WheelFrictionCurve is a struct, so each change is made on a copy and must be
			// assigned back to the collider.
			friction = this.Wheel_RL.sidewaysFriction;
			friction.extremumValue = 7500;
			this.Wheel_RL.sidewaysFriction = friction;
			friction = this.Wheel_RR.sidewaysFriction;
			friction.extremumValue = 7500;
			this.Wheel_RR.sidewaysFriction = friction;
			friction = this.Wheel_RL.sidewaysFriction;
			friction.asymptoteValue = 4000;
			this.Wheel_RL.sidewaysFriction = friction;
			friction = this.Wheel_RR.sidewaysFriction;
			friction.asymptoteValue = 4000;
			this.Wheel_RR.sidewaysFriction = friction;
			friction = this.Wheel_RR.sidewaysFriction;
			friction.stiffness = 0.015f;
			this.Wheel_RR.sidewaysFriction = friction;
			friction = this.Wheel_RL.sidewaysFriction;
			friction.stiffness = 0.015f;
			this.Wheel_RL.sidewaysFriction = friction;
			if (Time.timeScale != 0)
				this.skor = (int)(this.exactScore += Mathf.Round(this.sidewaysSlip) * 0.13f);
			PlayerPrefs.SetInt("skor", this.skor);
		}
		else
		{
			if (!(0.4f <= this.sidewaysSlip))
			{
				// Slip below 0.4 rounds to 0, so this adds nothing, and the next drift frame sets
				// skor from exactScore again.
				this.skor = (int)(this.skor + Mathf.Round(this.sidewaysSlip) * 0.1f);
				PlayerPrefs.SetInt("skor", this.skor);
				friction = this.Wheel_RL.sidewaysFriction;
				friction.extremumValue = 6000;
				this.Wheel_RL.sidewaysFriction = friction;
				friction = this.Wheel_RR.sidewaysFriction;
				friction.extremumValue = 6000;
				this.Wheel_RR.sidewaysFriction = friction;
				friction = this.Wheel_RL.sidewaysFriction;
				friction.asymptoteValue = 8000;
				this.Wheel_RL.sidewaysFriction = friction;
				friction = this.Wheel_RR.sidewaysFriction;
				friction.asymptoteValue = 8000;
				this.Wheel_RR.sidewaysFriction = friction;
				friction = this.Wheel_RR.sidewaysFriction;
				// Stiffness returns to the values saved in Start rather than a fixed number.
				friction.stiffness = this.sag;
				this.Wheel_RR.sidewaysFriction = friction;
				friction = this.Wheel_RL.sidewaysFriction;
				friction.stiffness = this.sol;
				this.Wheel_RL.sidewaysFriction = friction;
			}
		}
	}
	
	public virtual void  OnGUI (){
		// The font follows screen height, for example 1080 / 15 = 72 pixels.
		this.sekil.fontSize = Screen.height / 15;
		GUILayout.Label(this.skor.ToString(), this.sekil,  new GUILayoutOption[] {});
	}
	
	public void  Main (){
	}
}
