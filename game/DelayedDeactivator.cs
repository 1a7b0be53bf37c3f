/*
 * Destroys its own GameObject six seconds after Start; the coroutine instead only deactivates it
 * after three.
 */
using UnityEngine;
using System.Collections;

public class DelayedDeactivator : MonoBehaviour {
	
	public void Start ()
	{
		Destroy(this.gameObject, 6);
	}
	
	public IEnumerator  settingInactive()
	{
		yield return new WaitForSeconds(3);
		gameObject.SetActive(false);
	}

	public virtual void  Update (){
	}
}
