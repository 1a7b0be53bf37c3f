/*
 * Switches the ParticleSystem and Animation of a separate particle object on or off;
 * InactiveWhileSpin moves this object far off-screen and deactivates it.
 */
using UnityEngine;

public class ParticleInactive : MonoBehaviour {
	
	public GameObject myparticle;
	
	public virtual void  InactiveWhileSpin()
	{
		gameObject.transform.Translate (-1000,-1000,0);
		gameObject.SetActive(false);
	}
	
	public virtual void  settingActive()
	{
		myparticle.GetComponent<ParticleSystem>().Play();
		myparticle.GetComponent<Animation>().Play();
	}
	
	public virtual void  settingInactive()
	{
		myparticle.GetComponent<ParticleSystem>().Stop();
		myparticle.GetComponent<ParticleSystem>().Clear();
		myparticle.GetComponent<Animation>().Stop();
	}
}
