/*
 * Starts, or stops and clears, the ParticleSystem and Animation on this same GameObject, logging
 * each switch.
 */
using UnityEngine;
public class LineParticle : MonoBehaviour {
	public virtual   void settingActive()
	{
		Debug.Log("Set Line Active");
		GetComponent<ParticleSystem>().Play();
		GetComponent<Animation>().Play();
	}
	
	public virtual void  settingInactive()
	{
		Debug.Log("Set Line In active");
		GetComponent<ParticleSystem>().Stop();
		GetComponent<ParticleSystem>().Clear();
		GetComponent<Animation>().Stop();
	}
}
