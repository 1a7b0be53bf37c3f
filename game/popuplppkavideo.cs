/*
 * Polls the saved "spinned" count every frame; when it equals exactly 50, plays this object's
 * Animation forward once through an added UIPlayAnimation.
 */
using UnityEngine;

public class popuplppkavideo : MonoBehaviour {
	private int spinned;
	/// <summary>
	/// Static, so all instances share it: the popup opens once per run.
	/// </summary>
	private static bool opened = false;

	void Start () {
	}

	void Update () {
		spinned = PlayerPrefs.GetInt ("spinned", 0);
		if (spinned == 50 && !opened) {
			loadscreen ();
		}
	}

	private void loadscreen () {
		opened = true;
		UIPlayAnimation anim = gameObject.AddComponent<UIPlayAnimation> ();
		anim.target = this.gameObject.GetComponent<Animation>();
		anim.playDirection = AnimationOrTween.Direction.Forward;
		anim.trigger = AnimationOrTween.Trigger.OnClick;
		anim.Play (true);
	}
}
