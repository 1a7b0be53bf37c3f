// Stand-in for the NGUI asset (UI widgets, buttons, panels, tweened scrolling), headless: only the
// members that the game calls. A button's OnClick comes from example/'s tap, as NGUI's touch would.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1;
}

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;
	public EventDelegate(Callback call) { callback = call; }
	public void Execute() { callback(); }
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	// The scene's wiring: what a click runs.
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (isEnabled)
			foreach (EventDelegate d in onClick.ToArray()) d.Execute();
	}
}

public class UIPanel : MonoBehaviour
{
	public int depth;
	public Transform cachedTransform { get { return transform; } }
}

public class UIScrollView : MonoBehaviour
{
	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
}

// Moves the object's localPosition towards the target each frame and lands exactly on it.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 d = target - transform.localPosition;
		if (d.x * d.x + d.y * d.y + d.z * d.z < .01f)
		{
			transform.localPosition = target;
			enabled = false;
		}
		else
			transform.localPosition = transform.localPosition + d * (1 - (float)System.Math.Exp(-strength * Time.deltaTime));
	}
}

public static class NGUITools
{
	// Raises the depth of go's panels above every other panel of the scene.
	public static void BringForward(GameObject go)
	{
		UIPanel[] mine = Host.Tree(go).SelectMany(g => g.components.OfType<UIPanel>()).ToArray();
		int top = Object.FindObjectsOfType<UIPanel>().Except(mine).Select(p => p.depth).DefaultIfEmpty(0).Max();
		foreach (UIPanel p in mine) p.depth = ++top;
	}
}

public class UIPlayAnimation : MonoBehaviour
{
	public Animation target;
	public AnimationOrTween.Direction playDirection = AnimationOrTween.Direction.Forward;
	public AnimationOrTween.Trigger trigger = AnimationOrTween.Trigger.OnClick;

	// Activates the target's object and plays it.
	public void Play(bool forward)
	{
		target.gameObject.SetActive(true);
		target.Play();
	}

	void OnClick()
	{
		if (trigger == AnimationOrTween.Trigger.OnClick) Play(true);
	}
}

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum Trigger { OnClick }
}
