/*
 * Keeps the player's coins, level and experience in PlayerPrefs and shows them on labels, a text
 * mesh and an experience bar. Awake loads the saved values. AddCoins and AddExperience change and
 * save them, and a level-up pays a reward through AddCoins. Update rereads the saved coin total
 * each frame and counts the displayed fluxCoins toward it with a coin sound, so gains can roll up
 * rather than jump.
 */
using UnityEngine;

public class UserData : MonoBehaviour {
	public TextMesh coinText;
	public UILabel levelText;
	public UILabel expText;
	public UISprite expOverlaySprite;
	public GameObject lvlupPopup;
	public TextMesh jackpotText;
	public SpriteRenderer expBar;
	
	public AudioInfo[] audioInfo;
	public archievementHandler arch;
	
	[HideInInspector]
	public float coins;
	[HideInInspector]
	public float jackpotcoins;
	[HideInInspector]
	public float fluxCoins;
	[HideInInspector]
	public int level;
	[HideInInspector]
	public float experience;
	[HideInInspector]
	public float lastLevelExperience;
	[HideInInspector]
	public float experienceToLevel;
	[HideInInspector]
	public int incrementMuliplier;


	public void Awake () {
		coins = PlayerPrefs.GetFloat("Coins", 1000f);
		level = PlayerPrefs.GetInt("Level", 1);
		experience = PlayerPrefs.GetFloat("Experience", 0f);
		lastLevelExperience = PlayerPrefs.GetFloat("LastLevelExperience", 0f);
		experienceToLevel = PlayerPrefs.GetFloat("ExperienceToLevel", 1000f);
		Debug.Log ("Experience to Level" + experienceToLevel);
		fluxCoins = coins;

		float num = experience - lastLevelExperience;
		float denom = experienceToLevel - lastLevelExperience;
		// Bar width is the fraction of the current level's span times 148.5; for example 1200
		// experience between 1000 and 1350 gives 200/350*148.5, about 84.9.
		float scaleX = num/denom * 148.5f;

		Vector3 initScale = expBar.transform.localScale;
		initScale.x = scaleX;
		expBar.transform.localScale = initScale;

		UpdateUserInfo();
	}
	
	public void Update () {
		//Lets us increment without having to use a tween method
		coins = PlayerPrefs.GetFloat("Coins", 1000);
		if (fluxCoins < coins) {
			// incrementMuliplier is speed*20 from AddCoins, so this is coins per second; a step
			// under 0.5 per frame is raised to 1 coin per frame.
			var tempMuliplier = incrementMuliplier * Time.deltaTime;
			if(tempMuliplier < 0.5f){
				tempMuliplier = 1;
			}
			fluxCoins = Mathf.MoveTowards(fluxCoins, coins, tempMuliplier);
			
			//Audio
			coinText.text = fluxCoins.ToString("n2");
			if(!GetComponent<AudioSource>().isPlaying){
				if(audioInfo.Length > 0 && GetComponent<AudioSource>().clip != audioInfo[0].audioClip){
					Debug.Log("prepare Audio");
					GetComponent<AudioSource>().clip = audioInfo[0].audioClip;
					GetComponent<AudioSource>().volume = audioInfo[0].audioVolume;
				}
				if(PlayerPrefs.GetFloat("Sound", 1) > 0)
					GetComponent<AudioSource>().Play();
			}
		}
		// A drop in saved coins shows at once; only gains roll up.
		if(fluxCoins > coins)
			fluxCoins = coins;
		if (GetComponent<AudioSource>().loop && fluxCoins == coins){
			GetComponent<AudioSource>().loop = false;
			Debug.Log("Stopping Audio");
		}
	}
	
	public void AddCoins (float amount, bool increment, int speed) {
		coins += amount;
		incrementMuliplier = speed * 20;
		if (PlayerPrefs.GetFloat("Highscore", 0) < coins)
			PlayerPrefs.SetFloat("Highscore", coins);
		PlayerPrefs.SetFloat("Coins", coins);
		arch.addCoins((int)coins);
		if (!increment) fluxCoins = coins;
		UpdateUserInfo();
	}
	
	public void lvlup()
	{
		if(lvlupPopup != null)
		{
			// Reward uses the already raised level: reaching level 3 pays 1000 coins, counted up
			// at speed 100.
			int reward = (level - 1) * 500;
			Debug.Log(reward);
			AddCoins(reward, true, 100);
			NGUITools.BringForward(lvlupPopup);
			UIPlayAnimation plAnim=gameObject.AddComponent<UIPlayAnimation>();
			plAnim.target=lvlupPopup.GetComponent<Animation>();
			plAnim.playDirection=AnimationOrTween.Direction.Forward;
			plAnim.trigger=AnimationOrTween.Trigger.OnClick;
			plAnim.Play(true);
		}
	}
	
	public void AddExperience (float amount) {
		experience += amount;
		PlayerPrefs.SetFloat("Experience", experience);
		if (experience >= experienceToLevel) {
			level++;
			arch.setLVL(level);
			lastLevelExperience = experienceToLevel;
			// Each threshold is 35% above the last, so 1000 becomes 1350; one call raises at most
			// one level even if the amount passes several thresholds.
			experienceToLevel = Mathf.Round(experienceToLevel * 1.35f);
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.SetFloat("LastLevelExperience", lastLevelExperience);
			PlayerPrefs.SetFloat("ExperienceToLevel", experienceToLevel);
			lvlup();
		}
		UpdateUserInfo();

		float num = experience - lastLevelExperience;
		float denom = experienceToLevel - lastLevelExperience;
		float scaleX = num/denom * 148.5f;
		
		Vector3 initScale = expBar.transform.localScale;
		initScale.x = scaleX;
		expBar.transform.localScale = initScale;
	}
	
	public void UpdateUserInfo () {
		//Add to the GUI.
		coinText.text = fluxCoins.ToString("n2");
		levelText.text = level.ToString();
		// Shown as a whole percent of the current span; the fill sprite takes the same fraction
		// unscaled.
		expText.text = ((experience-lastLevelExperience)/(experienceToLevel-lastLevelExperience)*100).ToString("n0") + "%";
		expOverlaySprite.fillAmount = (experience-lastLevelExperience)/(experienceToLevel-lastLevelExperience);
	}
}
