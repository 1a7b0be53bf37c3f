/*
 * Fades a full-screen texture in or out and, in scene 0, gates a level button behind the player
 * level saved in PlayerPrefs. OnGUI moves alpha each frame in the direction set by fadeIn or
 * fadeOut. OnClick either fades screen and music and loads scene mylevel after one second, or
 * records the unlock. Awake and Update keep the button, its lock label and buy button in step with
 * the unlock_level_ key and saved Level.
 */
using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.3f;
	public int mylevel;
	public int neededLvl;
	public UILabel unlockText;
	public UIButton unlockButton;
	public int drawDepth = -1000;
	private float alpha = -1.0f;
	private int fadeDir = -1;
	private AudioSource gameMusic;
	private bool fadeMusic;

	public void OnGUI(){
		// Alpha changes by fadeSpeed per second, so at 0.3 a full fade takes about 3.3 seconds;
		// Clamp01 holds it at either end.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01 (alpha);

		Color fadeColor = GUI.color;
		fadeColor.a = alpha;
		GUI.color = fadeColor;
		GUI.depth = drawDepth;

		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);
	}

	public void Awake(){
		// Marks level 1 as unlocked each time any FadeOut wakes.
		PlayerPrefs.SetInt("unlock_level_1",1);
		if(Application.loadedLevel == 0)
			toUnlockText();
		gameMusic = GameObject.Find ("GameMusic").GetComponent<AudioSource> ();
	}

	public void Update(){
		if (Application.loadedLevel == 0) {
			if (PlayerPrefs.GetInt ("unlock_level_" + mylevel, 0) == 1) {
				if (unlockText.enabled) {
					unlockText.enabled = false;
					unlockButton.gameObject.SetActive (false);
					gameObject.GetComponent<UIButton> ().isEnabled = true;
				}
			} else {
				if (PlayerPrefs.GetInt ("Level", 1) >= neededLvl) {
					unlockText.text = "Press to unlock!";
					unlockButton.gameObject.SetActive (false);
					gameObject.GetComponent<UIButton> ().isEnabled = true;
				}
			}
		}

		if (fadeMusic)
			gameMusic.volume = Mathf.MoveTowards(gameMusic.volume,0,Time.deltaTime);
	}

	public void toUnlockText()
	{
		if (PlayerPrefs.GetInt ("Level", 1) < neededLvl) {
			unlockText.enabled = true;
			unlockText.text = "Reach Level " + neededLvl + " To Unlock!";
			unlockText.enabled = true;
			gameObject.GetComponent<UIButton> ().isEnabled = false;
		} else if (PlayerPrefs.GetInt ("unlock_level_" + mylevel,0) == 1 && unlockText.enabled) {
			unlockText.enabled = false;
			unlockButton.gameObject.SetActive (false);
			gameObject.GetComponent<UIButton> ().isEnabled = true;
		}
	}

	public void buyLevel(){
		Debug.Log (PlayerPrefs.GetInt("unlock_level_" + mylevel,0));
		Debug.Log ("unlock_level_" + mylevel);
		SoomlaShopHandler.buyLevel (mylevel);
	}

	public void fadeIn(){
		fadeDir = -1;
	}

	public void fadeOut(){
		fadeDir = 1;
	}

	public IEnumerator OnClick (){
		// Outside scene 0 a click always loads; inside it the level needs its unlock key.
		if (Application.loadedLevel != 0 || PlayerPrefs.GetInt ("unlock_level_" + mylevel,0) == 1) {
			fadeMusic = true;
			alpha = -1f;
			fadeOut ();
			yield return new WaitForSeconds (1);
			Application.LoadLevel (mylevel);
		} else {
			if (PlayerPrefs.GetInt ("Level", 1) >= neededLvl) {
				unlockText.enabled = false;
				unlockButton.gameObject.SetActive(false);
				PlayerPrefs.SetInt ("unlock_level_" + mylevel, 1);
				gameObject.GetComponent<UIButton> ().isEnabled = true;
			}
		}
	}

}
