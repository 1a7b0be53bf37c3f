using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
[ExecuteInEditMode]
public class VegasSlots : MonoBehaviour
{
    [System.Serializable]
    public enum PayoutOrder
    {
        fromLeft = 0,
        fromRight
    }

    public PayoutOrder payoutOrder;

    [Range(3, 100)]
    public int iconsPerReel;

    [Range(3, 20)]
    public int iconsPerReelDifference;

    [Range(0, 10)]
    public float iconSize;

    [Range(50, 1000)]
    public float spinSpeed;

    [Range(0, 10)]
    public int reboundAmount;

    [Range(0, 50)]
    public int reboundSpeed;

    [Range(0, 20)]
    public int scatterSize;

    public int maxBet;

    public float jackpotWin = 1500000;
    public float[] betAmounts = new float[] { 0.1f, 0.25f, 0.5f, 1f, 2f, 5f, 10f, 15f, 20f, 25f, 50f, 100f, 150f, 200f, 250f, 300f, 500f, 1000f };
    public IconInfo[] iconInfo;
    public AudioInfo[] audioInfo;
    public LinesInfo linesInfo;
    public ButtonInfo[] buttonInfo;
    public DisplayInfo[] displayInfo;
    public BonusInfo bonusInfo;
    public UnityEngine.ParticleSystem coinShower;
    [HideInInspector]
    public ReelInfo[] reelInfo;

    [HideInInspector]
    public GameObject lines;
    [HideInInspector]
    public int tempBonusState = 0;
    [HideInInspector]
    public int tempScatter = 0;
    [HideInInspector]
    public bool spinning = false;

    public Font myFont;
    public GUIStyle textStyle;

    public GameObject freespinanim;
    public GameObject jackpotanim;
    public string objValueStr;

    public GameObject[] HG;
    public GameObject BuyButton;
    public float doubleTapDelta = 0;
    public GameObject[,] LineIcons;
    public int LineIndex = 0;
    public UnityScript.Lang.Array winningLines = new UnityScript.Lang.Array();

    public bool isIconParticleOn = false;
    public bool isIconScalingOn = false;
    public bool isIconDarken = false;
    public bool isLineIconLight = false;
    public GameObject mysprite;
    public GameObject myspritetwo;

    public bool isJackPot = false;

    public GameObject[] LineParticles;
    public AudioSource specialAudio;

    public GameObject scatterObject;
    public TextMesh scatterCountObject;
    public GameObject emptyobject;

    UserData userData;
    Vector3[] linePositions = new Vector3[15];

    bool displayWinningEffects;
    bool scatterSpinning;
    bool generatingLine;
    bool showPayTable;
    bool inBonusGame;
    bool iconsSet;
    bool isAutospin = false;
    bool AutoSpinStopped = false;

    int prevIconCount;
    int scattersLeft;

    float bonusWinnings;
    public archievementHandler arch;

    int lineCount;

    int[] prevFaceIcons;
    int[] faceIcons;
    int[] faceSprites;


    float curSpinSpeed;
    float scatterTimer;
    float effectsTimer = 0;
    float winningTimer;
    float totalPayout;
    float targetPos;
    float currentBet = 3;
    float fadeValue = 1;

    int picks = 3;
    int counter;
    AudioSource gameMusic;


    public virtual void Awake()
    {
        textStyle = new GUIStyle();
        textStyle.font = myFont;
        textStyle.fontSize = 30;
        textStyle.normal.textColor = Color.white;
        textStyle.alignment = TextAnchor.MiddleCenter;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        isIconParticleOn = false;
        isIconScalingOn = false;
        isIconDarken = false;
        isLineIconLight = false;
        isJackPot = false;

        if (GameObject.FindWithTag("Player"))
            userData = GameObject.FindWithTag("Player").GetComponent<UserData>();

        gameMusic = GameObject.Find("GameMusic").GetComponent<AudioSource>();
        scatterObject.SetActive(false);
        bonusInfo.bonusInfoParent.SetActive(false);
        coinShower.enableEmission = false;
        GenerateNewReels();

        for (int i = 0; i < reelInfo.Length; i++)
            RepositionReel(i, reelInfo[i].targetPosition);

        GenerateLineInfo();
        lineCount = linesInfo.lineInfo.Length;

        UpdateText();
        iconsSet = true;
        fadeValue = 1;

    }
    public virtual void Update()
    {
        #region Adding & Removing Icons & Lines Based on Inspector
        /* If we've changed the amount of icons, generate new reels. */
        if (prevIconCount != iconsPerReel)
            GenerateNewReels();
        /* If we've been told to generate a new line, create a new line */
        if (generatingLine)
            GenerateNewLine();
        #endregion

        #region Mouse Input
        /* If the left mouse button is clicked */
        if (Input.GetMouseButtonUp(0))
        {
            /* And we're not in the middle of a bonus game, check if a button on the UI is clicked */
            if (!inBonusGame)
                Click(Input.mousePosition);
            if (inBonusGame && picks > 0)
                ClickBonus(Input.mousePosition);
        }

        #endregion

        #region Fading Bonus In and Out

        foreach (SpriteRenderer obj in bonusInfo.fadeObjects)
        {
            if (obj.color.a != fadeValue)
            {
                Color tempColor = obj.color;
                tempColor.a = Mathf.MoveTowards(obj.color.a, fadeValue, Time.deltaTime);
                obj.color = tempColor;
            }
        }

        /* Fades our background music if we're in the bonus game */
        if (inBonusGame && bonusInfo.bonusBackground.GetComponent<AudioSource>().volume != 1 - fadeValue)
        {
            bonusInfo.bonusBackground.GetComponent<AudioSource>().volume = Mathf.MoveTowards(bonusInfo.bonusBackground.GetComponent<AudioSource>().volume, 1 - fadeValue, Time.deltaTime);
            gameMusic.volume = Mathf.MoveTowards(gameMusic.volume, 0, Time.deltaTime);
        }
        #endregion

        #region Handling Reel Movement
        if (spinning)
        {
            // Lerp with deltaTime accelerates the reels smoothly. curSpinSpeed is reset to 0 in
            // StopReel, so every spin ramps up from rest.
            curSpinSpeed = Mathf.Lerp(curSpinSpeed, spinSpeed, Time.deltaTime);

            for (int i = 0; i < 5; i++)
            {
                if (reelInfo[i].spinning)
                {
                    // The reel overshoots by reboundAmount; the rebound block at the end of Update
                    // then eases it back up to targetPosition.
                    Vector3 tempPos1 = reelInfo[i].reel.transform.position;
                    tempPos1.y = Mathf.MoveTowards(reelInfo[i].reel.transform.position.y, reelInfo[i].targetPosition - reboundAmount, curSpinSpeed * Time.deltaTime);
                    reelInfo[i].reel.transform.position = tempPos1;
                }

                // The exact float comparison works because MoveTowards lands exactly on its
                // target.
                if (reelInfo[i].reel.transform.position.y == reelInfo[i].targetPosition - reboundAmount && reelInfo[i].spinning)
                    StartCoroutine_Auto(StopReel(i));
            }
        }
        #endregion

        #region displaying #of coins on game

        // Coin shower emission lasts while the displayed coin count (fluxCoins) is still catching
        // up with the real balance.
        if (userData.fluxCoins == userData.coins && coinShower.enableEmission)
        {
            coinShower.enableEmission = false;
        }

        /* Handles the current winning lines */
        if (displayWinningEffects)
        {
            if (userData.fluxCoins != userData.coins && !coinShower.enableEmission)
            {
                coinShower.enableEmission = true;
            }

            if (userData.fluxCoins == userData.coins && coinShower.enableEmission)
            {
                coinShower.enableEmission = false;
            }

            effectsTimer += Time.deltaTime;


            if (winningLines.length > 0)
            {


                LineInfo winningLine = null;

                if (scattersLeft > 0 || isAutospin)
                {
                    // During free spins or autospin, every winning line is shown together for two
                    // seconds. After that the effects are cleared and autospin moves on.
                    if (effectsTimer > 0 && effectsTimer < 2)
                    {

                        #region Winning Effects

                        for (LineIndex = 0; LineIndex < winningLines.length; LineIndex++)
                        {

                            winningLine = winningLines[LineIndex] as LineInfo;
                            if (!winningLine.lineParent.activeSelf)
                            {
                                winningLine.lineParent.SetActive(true);
                                winningLine.lineparticle.SetActive(true);
                                LineParticle lineParticleScript = winningLine.lineparticle.GetComponent("LineParticle") as LineParticle;
                                lineParticleScript.settingActive();

                                for (int i = 0; i < winningLine.winningIconIDs.Length; i++)
                                {
                                    int reel = WinningReel(i);
                                    GameObject tempIcon = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[i]].sprite;

                                    iTween.ScaleTo(tempIcon, iTween.Hash("x", 2.8f, "y", 2.8f, "time", .25f, "looptype", "pingPong"));

                                    for (int j = 0; j < HG.Length; j++)
                                    {


                                        if (!HG[j].activeInHierarchy)
                                        {
                                            HG[j].transform.position = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[i]].sprite.transform.position;
                                            HG[j].SetActive(true);
                                            ParticleInactive particleScript = HG[j].GetComponent("ParticleInactive") as ParticleInactive;
                                            particleScript.settingActive();
                                            j = HG.Length;
                                        }
                                    }
                                }

                            }


                        }


                        #endregion


                    }

                    else if (effectsTimer > 2)
                    {

                        effectsTimer = 0;
                        DisableLines();
                        HideParticles();
                        HideLineParticles();

                        isIconScalingOn = false;

                        #region Stop Scaling and restore Icons

                        for (int i = 0; i < winningLines.length; i++)
                        {
                            winningLine = winningLines[i] as LineInfo;
                            for (int j = 0; j < winningLine.winningIconIDs.Length; j++)
                            {
                                int reel = WinningReel(j);
                                GameObject tempIcon = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[j]].sprite;
                                iTween.Stop(tempIcon);
                                tempIcon.transform.localScale = new Vector3(2.49f, 2.49f, 1f);
                            }
                        }


                        #endregion



                        if (isAutospin)
                        {
                            Debug.Log("Calling Autospin");
                            AutoSpinHelper();
                        }
                    }

                }
                #region Change aspects of lines
                else if (effectsTimer > 0 && effectsTimer < 1)
                {

                    // When LineIndex equals the count, this is the phase that shows every line.
                    // The index wraps to 0 only after going past the count, so the all-lines phase
                    // takes its turn in the rotation.
                    if (LineIndex == winningLines.length)
                    {


                        for (int i = 0; i < winningLines.length; i++)
                        {



                            winningLine = winningLines[i] as LineInfo;

                            if (!winningLine.lineParent.activeSelf)
                                winningLine.lineParent.SetActive(true);

                            if (isIconDarken)
                                LightenAllIcons();
                        }

                    }

                    else if (LineIndex < winningLines.length)
                    {

                        if (!isIconParticleOn)
                            DisplayIconParticles();

                        if (!isIconScalingOn)
                            StrartIconScale();

                        if (!isIconDarken)
                            DarkenIcons();

                        if (!isLineIconLight)
                            LightenIcons();

                    }





                }
                else if (effectsTimer > 1 && effectsTimer < 2)
                {

                    if (LineIndex < winningLines.length)
                    {
                        HideParticles();
                        winningLine = winningLines[LineIndex] as LineInfo;

                        if (!winningLine.lineParent.activeSelf)
                        {

                            winningLine.lineParent.SetActive(true);
                            ShowLineParticles();

                        }



                    }




                }
                else if (effectsTimer > 2 && effectsTimer < 2.5)
                {


                    DisableLines();

                    HideLineParticles();

                    if (LineIndex < winningLines.length && isIconScalingOn)
                    {
                        StopIconScale();
                        DarkenIcons();

                    }

                }
                else if (effectsTimer > 2.5)
                {

                    effectsTimer = 0;

                    DisableLines();
                    HideParticles();

                    LineIndex++;

                    if (LineIndex > winningLines.length)
                        LineIndex = 0;
                }

                #endregion
            }
        }
        #endregion

        #region Controlling Scatters
        if (scattersLeft > 0)
        {
            if (scatterCountObject.text != scattersLeft.ToString())
                scatterCountObject.text = scattersLeft.ToString();

            // Free spins are held back while a bonus game is pending or running.
            if (!inBonusGame && tempBonusState == 0)
                EngageScatters();
        }
        #endregion

        #region Rebounding every time reels gets stopped so that it looks more smooth
        for (int i = 0; i < reelInfo.Length; i++)
        {
            if (!reelInfo[i].spinning)
            {
                if (reelInfo[i].reel.transform.position.y < reelInfo[i].targetPosition)
                {
                    Vector3 tempPos2 = reelInfo[i].reel.transform.position;
                    tempPos2.y = Mathf.Lerp(reelInfo[i].reel.transform.position.y, reelInfo[i].targetPosition, reboundSpeed * Time.deltaTime);
                    reelInfo[i].reel.transform.position = tempPos2;
                }
            }
        }
        #endregion
    }

    /* The reel that holds a winning line's i-th icon: right-to-left wins list the fifth reel first */
    public virtual int WinningReel(int i)
    {
        return payoutOrder == PayoutOrder.fromRight ? 4 - i : i;
    }

    public virtual void StrartIconScale()
    {
        Debug.Log("Scale tween started");
        isIconScalingOn = true;
        LineInfo winningLine = winningLines[LineIndex] as LineInfo;
        for (int j = 0; j < winningLine.winningIconIDs.Length; j++)
        {

            int reel = WinningReel(j);
            GameObject tempIcon = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[j]].sprite;

            iTween.ScaleTo(tempIcon, iTween.Hash("x", 2.8f, "y", 2.8f, "time", .5f, "looptype", "pingPong"));

        }
    }

    public virtual void StopIconScale()
    {
        Debug.Log("Scale tween Stoped");
        isIconScalingOn = false;

        LineInfo winningLine = winningLines[LineIndex] as LineInfo;

        for (int j = 0; j < winningLine.winningIconIDs.Length; j++)
        {
            int reel = WinningReel(j);
            GameObject tempIcon = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[j]].sprite;
            iTween.Stop(tempIcon);
            tempIcon.transform.localScale = new Vector3(2.49f, 2.49f, 1f);

        }

    }

    public virtual void DarkenIcons()
    {

        isIconDarken = true;
        isLineIconLight = false;
        Debug.Log("Darken Particle");

        for (int i = 0; i < reelInfo.Length; i++)
        {
            foreach (SlotInfo icon in reelInfo[i].slotOrder)
            {
                if (icon.sprite.GetComponent<SpriteRenderer>().material.color != Color.gray)
                    icon.sprite.GetComponent<SpriteRenderer>().material.color = Color.gray;
            }
        }
    }
    public virtual void LightenIcons()
    {

        isLineIconLight = true;

        LineInfo winningLine = winningLines[LineIndex] as LineInfo;

        for (int i = 0; i < winningLine.winningIconIDs.Length; i++)
        {
            int reel = WinningReel(i);
            if ((reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[i]].sprite.GetComponent<SpriteRenderer>()).material.color != Color.white)
                (reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[i]].sprite.GetComponent<SpriteRenderer>()).material.color = Color.white;


        }
    }
    public virtual void LightenAllIcons()
    {

        isIconDarken = false;

        for (int i = 0; i < reelInfo.Length; i++)
        {
            foreach (SlotInfo icon in reelInfo[i].slotOrder)
            {
                if (icon.sprite.GetComponent<SpriteRenderer>().material.color != Color.white)
                    icon.sprite.GetComponent<SpriteRenderer>().material.color = Color.white;
            }
        }
    }

    public virtual void DisableLines()
    {
        for (int i = 0; i < linesInfo.lineInfo.Length; i++)
        {
            if (linesInfo.lineInfo[i].lineParent.activeSelf)
                linesInfo.lineInfo[i].lineParent.SetActive(false);
        }
    }

    public virtual void ShowLineParticles()
    {
        LineInfo winningLine = winningLines[LineIndex] as LineInfo;
        winningLine.lineparticle.SetActive(true);
        LineParticle lineParticleScript = winningLine.lineparticle.GetComponent("LineParticle") as LineParticle;
        lineParticleScript.settingActive();

    }

    public virtual void HideLineParticles()
    {
        for (int i = 0; i < linesInfo.lineInfo.Length; i++)
        {
            if (linesInfo.lineInfo[i].lineparticle.activeSelf)
            {

                LineParticle lineParticleScript = linesInfo.lineInfo[i].lineparticle.GetComponent("LineParticle") as LineParticle;
                lineParticleScript.settingInactive();

                linesInfo.lineInfo[i].lineparticle.SetActive(false);
            }



        }
    }

    public virtual void DisplayIconParticles()
    {
        isIconParticleOn = true;

        LineInfo winningLine = winningLines[LineIndex] as LineInfo;

        Debug.Log("inside display / winline length = " + winningLine.winner);

        for (int i = 0; i < winningLine.winningIconIDs.Length; i++)
        {
            int reel = WinningReel(i);
            for (int j = 0; j < HG.Length; j++)
            {


                if (!HG[j].activeInHierarchy)
                {
                    HG[j].transform.position = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[i]].sprite.transform.position;
                    HG[j].SetActive(true);
                    ParticleInactive particleScript = HG[j].GetComponent("ParticleInactive") as ParticleInactive;
                    particleScript.settingActive();
                    j = HG.Length;
                }
            }
        }
    }
    public virtual void HideParticles()
    {
        isIconParticleOn = false;

        for (int i = 0; i < HG.Length; i++)
        {
            if (HG[i].activeInHierarchy)
            {
                ParticleInactive particleScript = HG[i].GetComponent("ParticleInactive") as ParticleInactive;
                particleScript.settingInactive();
                HG[i].SetActive(false);
            }
        }

    }

    public virtual void DisplayParticles()
    {

        Debug.Log("Display Particles");

        for (int i = 0; i < HG.Length; i++)
        {
            if (HG[i].activeInHierarchy)
            {
                ParticleInactive particleScript = HG[i].GetComponent("ParticleInactive") as ParticleInactive;
                particleScript.settingActive();
            }


        }
    }

    #region Controlling UI
    public virtual void CheckForAnimatedIcons(int r)
    {
        foreach (SlotInfo icon in reelInfo[r].slotOrder)
        {
            if (icon.canAnimate)
            {

            }

        }
    }

    public virtual void UpdateText()
    {
        foreach (DisplayInfo info in displayInfo)
        {
            this.gameObject.SendMessage(("Update" + info.functionType.ToString()), info.textObject);
        }

    }

    public virtual void UpdateLineCount(TextMesh text)
    {
        text.text = lineCount.ToString();
    }

    public virtual void UpdateBetAmount(TextMesh text)
    {
        // currentBet is stored as a float but used as an index into betAmounts. It runs from 0 to
        // maxBet, so maxBet must be below betAmounts.Length.
        text.text = betAmounts[(int)currentBet].ToString();

    }

    public virtual void Lobby()
    {
        Application.LoadLevel("Lobby");
    }

    public virtual void PayTable()
    {
        showPayTable = true;
    }


    public virtual void UpdateTotalWin(TextMesh text)
    {
        if (totalPayout == 0)
            text.text = "";
        else
            text.text = totalPayout.ToString();
    }
    public virtual void UpdateTotalBet(TextMesh text)
    {
        float TotalBet = lineCount * betAmounts[(int)currentBet];
        text.text = TotalBet.ToString();
    }

    public virtual void DarkenButtons()
    {

        foreach (ButtonInfo info in buttonInfo)
        {
            if (info.functionType != ButtonInfo.FunctionType.PayTable && info.functionType != ButtonInfo.FunctionType.Lobby
                && info.functionType != ButtonInfo.FunctionType.Settings && info.functionType != ButtonInfo.FunctionType.StopAutoSpin)
            {
                if (info.sprite != null)
                {
                    if (info.sprite.GetComponent<SpriteRenderer>().material.color != Color.gray)
                        info.sprite.GetComponent<SpriteRenderer>().material.color = Color.gray;
                }
            }

        }
    }
    public virtual void LightenButtons()
    {
        foreach (ButtonInfo info in buttonInfo)
        {
            if (info.sprite != null)
            {
                if (info.sprite.GetComponent<SpriteRenderer>().material.color != Color.white)
                    info.sprite.GetComponent<SpriteRenderer>().material.color = Color.white;
            }

        }
    }
    /* This handles clicking the normal buttons on the interface */
    public virtual void Click(Vector3 position)
    {
        /* Shoot out a ray from the click position */
        Ray ray = GetComponent<Camera>().ScreenPointToRay(position);
        RaycastHit hit;

        /* Check if we hit an object on the normal slot machine boards (0) */
        if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hit, 100))
        {

            /* Loop through all our buttons to see if we hit one of them */
            for (int i = 0; i < buttonInfo.Length; i++)
            {
                if (buttonInfo[i].sprite != null)
                {
                    if (hit.transform == buttonInfo[i].sprite.transform)
                    {

                        /* If we hit the spin button, always try to spin */


                        /* Send a message to whichever function we're told to call, and invoke everything else */
                        if (buttonInfo[i].functionType == ButtonInfo.FunctionType.SpinBtn)
                        {
                            // A second tap within half a second sets spinSpeed to 750, but Spin
                            // sets spinSpeed itself straight afterwards.
                            if (Time.time < doubleTapDelta + 0.5f && !isAutospin)
                                spinSpeed = 750;

                            doubleTapDelta = Time.time;
                            // The total stake is the line count times the per-line bet. Example:
                            // 20 lines at 0.25 costs 5.
                            this.gameObject.SendMessage(buttonInfo[i].functionType.ToString(), lineCount * betAmounts[(int)currentBet]);

                        }

                        else
                            Invoke(buttonInfo[i].functionType.ToString(), 0);
                    }

                }

            }
        }


    }

    public virtual void PaytableRight()
    {
        Debug.Log("Right Button");
    }

    public virtual void PaytableLeft()
    {
        Debug.Log("Left Button");
    }
    #endregion

    #region Core Slot Machine Functions

    /* Handles clicking the bonus game */
    public virtual void ClickBonus(Vector3 position)
    {
        Ray ray = bonusInfo.bonusCamera.ScreenPointToRay(position);
        RaycastHit hit;

        /* Check if we hit an object on the bonus board */
        if (Physics.Raycast(ray, out hit, 100) && hit.transform.name == "Cherry")
        {
            if (audioInfo.Length > 6 && audioInfo[6].audioClip)
            {
                if (PlayerPrefs.GetFloat("Sound", 1) > 0)
                {

                    bonusInfo.bonusCamera.GetComponent<AudioSource>().volume = audioInfo[6].audioVolume;
                    bonusInfo.bonusCamera.GetComponent<AudioSource>().PlayOneShot(audioInfo[6].audioClip);

                }
            }
            // Each pick adds that box's value. Its collider is disabled so the same box cannot be
            // picked twice.
            bonusWinnings += hit.collider.GetComponent<BonusObjectValue>().Value;
            hit.collider.GetComponent<BonusObjectValue>().displayValue = true;
            hit.collider.GetComponent<SpriteRenderer>().enabled = false;
            hit.collider.enabled = false;
            picks--;

            bonusInfo.bonusAmountText.text = picks.ToString();

            StartCoroutine_Auto(CheckPicks());



        }
    }

    /* Handles creating new reels - useful if we want to change them in the inspector during runtime */
    public virtual void GenerateNewReels()
    {

        StorePreviousFaceIcons();
        RemovePreviousReels();
        UpdateAmountOfReels();
        UpdateIconsPerReel();
        PopulateFaceIcons();
    }

    /* Bets the maximum that the user has */
    public virtual void MaxBet()
    {
        /* Ensure that we aren't in any gameplay state first */
        if (!spinning && !inBonusGame && !scatterSpinning)
        {


            /* Find the highest line count and bet the user can afford and spin with it */

            lineCount = linesInfo.lineInfo.Length;

            currentBet = maxBet;
            bool breakout = false;
            // Searches from the most lines and the highest bet downward and spins the first
            // combination the player can afford. If none fits, the buy dialog opens.
            for (int i = linesInfo.lineInfo.Length; i > 0; i--)
            {
                for (int j = maxBet; j > -1; j--)
                {
                    if (i * betAmounts[j] <= userData.coins)
                    {
                        lineCount = i;
                        currentBet = j;
                        Spin(lineCount * betAmounts[(int)currentBet]);
                        breakout = true;
                        break;
                    }
                    else if (breakout)
                    {
                        break;
                    }

                }
                if (breakout)
                {
                    break;
                }

            }

            if (!breakout)
                BuyButton.SendMessage("OnClick");
        }
    }

    /* Handles spinning - it's called automatically from clicking Spin on the UI, or can be called from an external script */
    public virtual void SpinBtn(float Deduction)
    {
        if (scattersLeft == 0 && !isAutospin && !spinning && !inBonusGame && !scatterSpinning)
            Spin(Deduction);
    }
    public virtual void Spin(float Deduction)
    {
        Debug.Log("Spinning");
        /* We can normally spin as long as we aren't in the middle of a bonus or the reels are spinning */
        if (!spinning && !inBonusGame && !scatterSpinning && userData)
        {
            /*Is the user rich enough, as in does the user have enough money to keep playing? */
            if (Deduction <= userData.coins)
            {
                effectsTimer = 0;

                if (PlayerPrefs.GetFloat("FastSpin", 1) == 1)
                {
                    spinSpeed = 750;
                }
                else if (isAutospin)
                    spinSpeed = 750;
                else
                    spinSpeed = 100;

                foreach (LineInfo info in linesInfo.lineInfo)
                {
                    info.lineParent.SetActive(false);
                    info.lineparticle.SetActive(false);
                    info.winningIconIDs = new int[0];

                }

                HideParticles();
                isIconParticleOn = false;
                isIconScalingOn = false;
                isIconDarken = false;
                isLineIconLight = false;
                /* Clears the total payout */
                totalPayout = 0;
                displayWinningEffects = false;

                coinShower.enableEmission = false;
                /* Darken the buttons so the user knows that we don't want them to click anything except the Auto Spin button */
                DarkenButtons();

                /* Update the text so it looks like an actual slot machine :O */
                UpdateText();

                counter = 0;

                if (audioInfo.Length > 0 && audioInfo[0].audioClip)
                {
                    if (PlayerPrefs.GetFloat("Sound", 1) > 0)
                    {
                        GetComponent<AudioSource>().volume = audioInfo[0].audioVolume;
                        GetComponent<AudioSource>().PlayOneShot(audioInfo[0].audioClip);



                    }
                }

                // The deduction is saved to PlayerPrefs before the in-memory balance changes.
                // fluxCoins is snapped to the new balance so the counter does not animate the
                // loss.
                PlayerPrefs.SetFloat("Coins", userData.coins - Deduction);
                userData.coins = userData.coins - Deduction;

                userData.fluxCoins = userData.coins;


                /* Add experience based on the price we paid */

                userData.AddExperience(betAmounts[(int)currentBet] * lineCount);

                /* Create new reels (useful if user changed something in the inspector) and set our previous icons */
                GenerateNewReels();


                /* Update */
                isJackPot = false;
                // The outcome is fixed as soon as the new reels are generated, before any motion
                // starts. The spin animation only reveals it.
                CalculatePayout();
                spinning = true;

                int spinned = PlayerPrefs.GetInt("spinned", 0);
                spinned++;
                PlayerPrefs.SetInt("spinned", spinned);

                arch.addSpin();
            }
            else
            {
                Debug.Log("Money is not Enough");
                BuyButton.SendMessage("OnClick");

                if (isAutospin)
                {
                    isAutospin = false;
                    mysprite.SetActive(true);
                    myspritetwo.SetActive(false);
                }
            }
        }
    }

    public virtual void StorePreviousFaceIcons()
    {
        // Sized to three visible rows per reel; indices are reel * 3 + row. Before the first full
        // generation iconsSet is false, so the resized array is left as is.
        System.Array.Resize(ref prevFaceIcons, reelInfo.Length * 3);
        if (iconsSet)
            prevFaceIcons = faceIcons;
    }

    public virtual void PopulateFaceIcons()
    {
        System.Array.Resize(ref faceIcons, reelInfo.Length * 3);
        System.Array.Resize(ref faceSprites, reelInfo.Length * 3);

        for (int i = 0; i < reelInfo.Length; i++)
        {
            // Each reel is longer than the one before by iconsPerReelDifference, which staggers
            // the stop times. Example: with iconsPerReel 20 and a difference of 5, reel 0 has 20
            // slots and reel 4 has 40.
            int extraIcons = i * iconsPerReelDifference;
            // The three visible icons are the top three entries of slotOrder, read from the top
            // down. With 20 slots on reel 0, faceIcons[0..2] come from slots 19, 18 and 17.
            faceIcons[i * 3] = reelInfo[i].slotOrder[iconsPerReel + extraIcons - 1].ID;
            faceSprites[i * 3] = iconsPerReel + extraIcons - 1;
            faceIcons[i * 3 + 1] = reelInfo[i].slotOrder[iconsPerReel + extraIcons - 2].ID;
            faceSprites[i * 3 + 1] = iconsPerReel + extraIcons - 2;
            faceIcons[i * 3 + 2] = reelInfo[i].slotOrder[iconsPerReel + extraIcons - 3].ID;
            faceSprites[i * 3 + 2] = iconsPerReel + extraIcons - 3;
        }
    }
    /* Handles calculating the payout of the icons that will show once the reels have stopped */
    public virtual void CalculatePayout()
    {
        tempBonusState = 0;

        /* First, disable all the lines so that none of them show up when we spin the next time */
        foreach (LineInfo lineInfo in linesInfo.lineInfo)
        {
            lineInfo.lineParent.SetActive(false);
            lineInfo.winningValue = 0;
            lineInfo.winner = false;
        }



        /* To calculate the payouts, we need to see what icons are on what THREE lines */

        int iconCount = 0;

        /* We first need to just loop through all our faceIcons */
        for (int f = 0; f < faceIcons.Length; f++)
        {
            /* See how many scatters we have. We'll display the amount of lines we can play for "free" */
            if (iconInfo[faceIcons[f]].iconType == IconInfo.IconType.Scatter)
                iconCount++;

            // The award is decided only once, at the last face icon, after every scatter has been
            // counted. Scatters are counted across the whole grid, not per line.
            if (f == faceIcons.Length - 1 && iconCount >= 3)
            {
                // Free spins grow as count * (count - 2). Three scatters give 3, four give 8 and
                // five give 15. Fewer than three give nothing.
                tempScatter = iconCount * (iconCount - 2);

            }
        }


        /* Loop through each of the active lines */
        for (int f = 0; f < lineCount; f++)
        {
            /* Temporary variables to hold the amount of repeated icons and the bonus state */
            int repeated = 0;
            int jackpotRepeated = 0;

            /* Loop through each "slot" on the reel */
            for (int r = 0; r < 5; r++)
            {
                /* If we hit a bonus icon, increase the bonus state by one - this basically tells us how many bonus icons we've got */
                if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[r]]].iconType == IconInfo.IconType.Bonus)
                    repeated++;

                /* Once we've finished all 5 slots, check if we've hit 3 or more icons */
                if (r == 4 && repeated >= 3)
                {
                    // With three or more bonus icons on any active line, the bonus state becomes
                    // that line's count. A later qualifying line overwrites an earlier one.
                    tempBonusState = repeated;
                    linesInfo.lineInfo[f].winner = true;
                }

                if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[r]]].iconType == IconInfo.IconType.JackPot)
                {
                    jackpotRepeated++;
                    Debug.Log("Spotted jackpot at line - " + f + "  :: Slot - " + r);

                }

                // The jackpot needs a jackpot icon on all five reels of one active line.
                if (r == 4 && jackpotRepeated >= 5)
                {
                    isJackPot = true;
                    linesInfo.lineInfo[f].winner = true;
                }



            }

            /* Enter the empty template for this payment line. At the end of our loop, we'll add it to our usere's winnings */
            PayoutInfo template = new PayoutInfo();

            /* This is the 'count from left to right' way of counting payouts - it's the way all normal slot machines are played */
            if (payoutOrder == PayoutOrder.fromLeft)
            {

                /* We need to know what icon our line starts off with, so make it, well, the first one */
                if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[0]]].iconType != IconInfo.IconType.Wild)
                    template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[0]];
                // A line that starts with a wild takes its symbol from the first normal icon after
                // it. If all five are wild, or a bonus or scatter comes before any normal icon,
                // the wild's own ID is used.
                if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[0]]].iconType == IconInfo.IconType.Wild)
                {
                    for (int j = 1; j < 5; j++)
                    {
                        if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Normal)
                        {
                            template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[j]];
                            break;
                        }
                        else if (j < 4 && iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Wild)
                            continue;
                        else if (j == 4 && iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Wild)
                        {
                            template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[0]];
                            break;
                        }

                        else if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Bonus ||
                                iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Scatter)
                        {
                            template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[0]];
                            break;
                        }

                    }

                }

                /* From there, loop through the next 4 "slots" on our reel */
                for (int r = 0; r < 5; r++)
                {


                    /* Increase the amount of IDs that match our first ID */
                    template.amount++;


                    /* If we haven't gone through all the "slots" yet, and the next ID doesn't match, stop counting */
                    if (payoutOrder == PayoutOrder.fromLeft && r < 4 && template.ID != faceIcons[linesInfo.lineInfo[f].lineNumbers[r + 1]] && iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[r + 1]]].iconType != IconInfo.IconType.Wild)
                    {
                        /* Set the amount of the icons that match so that we can go onto the next line */
                        break;
                    }

                }

            }

            /* The same counting, but from right to left */
            if (payoutOrder == PayoutOrder.fromRight)
            {
                Debug.Log("Payout order 1 and starts from right");
                if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[4]]].iconType != IconInfo.IconType.Wild)
                    template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[4]];
                if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[4]]].iconType == IconInfo.IconType.Wild)
                {
                    for (int j = 3; j > -1; j--)
                    {
                        if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Normal)
                        {
                            template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[j]];
                            break;
                        }
                        else if (j > 0 && iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Wild)
                            continue;

                        else if (j == 0 && iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Wild)
                        {
                            template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[4]];
                            break;
                        }

                        else if (iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Bonus ||
                            iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[j]]].iconType == IconInfo.IconType.Scatter)
                        {
                            template.ID = faceIcons[linesInfo.lineInfo[f].lineNumbers[4]];
                            break;
                        }

                    }

                }
                for (int r = 4; r > -1; r--)
                {
                    template.amount++;

                    if (r > 0 && template.ID != faceIcons[linesInfo.lineInfo[f].lineNumbers[r - 1]] && iconInfo[faceIcons[linesInfo.lineInfo[f].lineNumbers[r - 1]]].iconType != IconInfo.IconType.Wild)
                    {
                        break;
                    }
                }
            }

            /* These values control paying out */
            /* Depending on what amount we hit, award that value, and check that we haven't won nothing */
            if (template.amount == 2 && (iconInfo[template.ID].xTwo > 0))
            {
                if (iconInfo[template.ID].iconType == IconInfo.IconType.Normal || iconInfo[template.ID].iconType == IconInfo.IconType.Wild)
                {
                    // Each line pays the icon multiplier times the per-line bet. Example: xThree 5
                    // at a bet of 0.5 gives 2.5 on that line.
                    linesInfo.lineInfo[f].winningValue = iconInfo[template.ID].xTwo * betAmounts[(int)currentBet];
                    linesInfo.lineInfo[f].winner = true;
                    linesInfo.lineInfo[f].winningIconIDs = new int[2];
                    if (payoutOrder == PayoutOrder.fromLeft)
                    {
                        // winningIconIDs holds the row (0 to 2) on each reel, from the enum values
                        // in LineNumbers. For right-to-left wins, element 0 is the fifth reel.
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.firstReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.secondReel;
                    }
                    if (payoutOrder == PayoutOrder.fromRight)
                    {
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.fifthReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.forthReel;
                    }
                }
            }
            if (template.amount == 3)
            {
                if (iconInfo[template.ID].iconType == IconInfo.IconType.Normal || iconInfo[template.ID].iconType == IconInfo.IconType.Wild)
                {
                    linesInfo.lineInfo[f].winningValue = iconInfo[template.ID].xThree * betAmounts[(int)currentBet];
                    linesInfo.lineInfo[f].winner = true;
                    linesInfo.lineInfo[f].winningIconIDs = new int[3];
                    if (payoutOrder == PayoutOrder.fromLeft)
                    {
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.firstReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.secondReel;
                        linesInfo.lineInfo[f].winningIconIDs[2] = (int)linesInfo.lineInfo[f].LineNumbers.thirdReel;
                    }
                    if (payoutOrder == PayoutOrder.fromRight)
                    {
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.fifthReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.forthReel;
                        linesInfo.lineInfo[f].winningIconIDs[2] = (int)linesInfo.lineInfo[f].LineNumbers.thirdReel;
                    }
                }
            }
            if (template.amount == 4)
            {
                if (iconInfo[template.ID].iconType == IconInfo.IconType.Normal || iconInfo[template.ID].iconType == IconInfo.IconType.Wild)
                {
                    linesInfo.lineInfo[f].winningValue = iconInfo[template.ID].xFour * betAmounts[(int)currentBet];
                    linesInfo.lineInfo[f].winner = true;

                    linesInfo.lineInfo[f].winningIconIDs = new int[4];
                    if (payoutOrder == PayoutOrder.fromLeft)
                    {
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.firstReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.secondReel;
                        linesInfo.lineInfo[f].winningIconIDs[2] = (int)linesInfo.lineInfo[f].LineNumbers.thirdReel;
                        linesInfo.lineInfo[f].winningIconIDs[3] = (int)linesInfo.lineInfo[f].LineNumbers.forthReel;
                    }
                    if (payoutOrder == PayoutOrder.fromRight)
                    {
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.fifthReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.forthReel;
                        linesInfo.lineInfo[f].winningIconIDs[2] = (int)linesInfo.lineInfo[f].LineNumbers.thirdReel;
                        linesInfo.lineInfo[f].winningIconIDs[3] = (int)linesInfo.lineInfo[f].LineNumbers.secondReel;
                    }
                }
            }
            if (template.amount == 5)
            {
                if (iconInfo[template.ID].iconType == IconInfo.IconType.Normal || iconInfo[template.ID].iconType == IconInfo.IconType.Wild)
                {
                    linesInfo.lineInfo[f].winningValue = iconInfo[template.ID].xFive * betAmounts[(int)currentBet];
                    linesInfo.lineInfo[f].winner = true;
                    linesInfo.lineInfo[f].winningIconIDs = new int[5];
                    if (payoutOrder == PayoutOrder.fromLeft)
                    {
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.firstReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.secondReel;
                        linesInfo.lineInfo[f].winningIconIDs[2] = (int)linesInfo.lineInfo[f].LineNumbers.thirdReel;
                        linesInfo.lineInfo[f].winningIconIDs[3] = (int)linesInfo.lineInfo[f].LineNumbers.forthReel;
                        linesInfo.lineInfo[f].winningIconIDs[4] = (int)linesInfo.lineInfo[f].LineNumbers.fifthReel;
                    }
                    if (payoutOrder == PayoutOrder.fromRight)
                    {
                        linesInfo.lineInfo[f].winningIconIDs[0] = (int)linesInfo.lineInfo[f].LineNumbers.fifthReel;
                        linesInfo.lineInfo[f].winningIconIDs[1] = (int)linesInfo.lineInfo[f].LineNumbers.forthReel;
                        linesInfo.lineInfo[f].winningIconIDs[2] = (int)linesInfo.lineInfo[f].LineNumbers.thirdReel;
                        linesInfo.lineInfo[f].winningIconIDs[3] = (int)linesInfo.lineInfo[f].LineNumbers.secondReel;
                        linesInfo.lineInfo[f].winningIconIDs[4] = (int)linesInfo.lineInfo[f].LineNumbers.firstReel;
                    }
                }
            }
        }
    }

    /* Handles playing the audio for every special number */
    public virtual void playSepcialAudio(float vol, AudioClip clip)
    {
        if (PlayerPrefs.GetFloat("Sound", 1) > 0)
        {

            specialAudio.volume = vol;
            specialAudio.PlayOneShot(clip);

        }
    }
    /* This handles stopping the reels one-by-one based on who's called it */
    public virtual IEnumerator StopReel(int key)
    {
        /* Get our reel and tell it to stop  */
        reelInfo[key].spinning = false;
        /*check Stop Reels Wav file for wav file*/
        if (audioInfo.Length > 1 && audioInfo[1].audioClip)
            playSepcialAudio(audioInfo[1].audioVolume, audioInfo[1].audioClip);


        /* When they've all stopped (e.g, the key is 5/ the 5th reel stops), then we should start calculating the payout */
        if (key == 4)
        {
            // StopReel is started from Update for each reel. Payout handling runs only when reel 4
            // stops, so it assumes reel 4 is the last one to reach its target.
            spinning = false;

            /* Reset our spin speed for next time */
            curSpinSpeed = 0;

            /* Stop the sound that makes them spin */
            GetComponent<AudioSource>().Stop();

            float payout = 0;


            LineIcons = new GameObject[25, 5];
            winningLines = new UnityScript.Lang.Array();
            LineIndex = 0;
            int linenum = 0;
            /* Check so see if we have any changes to the payout. First, loop through all our lines */
            foreach (LineInfo lineInfo in linesInfo.lineInfo)
            {
                /* Calculate the payout. Normally, the line value will be 0 or, well, some amount that we want to reward the player */
                if (lineInfo.winningValue > 0)
                    payout += lineInfo.winningValue;

                if (lineInfo.winner)
                {

                    winningLines.Add(lineInfo);
                    for (int i = 0; i < lineInfo.winningIconIDs.Length; i++)
                    {
                        int reel = WinningReel(i);

                        // The row index is counted from the top of the reel, which matches how
                        // faceIcons were read. LineIcons has 25 rows, so more than 25 lines would
                        // run past its bounds.
                        LineIcons[linenum, i] = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - lineInfo.winningIconIDs[i]].sprite;

                        if (payoutOrder == PayoutOrder.fromLeft)
                            reelInfo[i].slotOrder[reelInfo[i].slotOrder.Length - 1 - lineInfo.winningIconIDs[i]].canAnimate = true;
                        if (payoutOrder == PayoutOrder.fromRight)
                            reelInfo[4 - i].slotOrder[reelInfo[4 - i].slotOrder.Length - 1 - lineInfo.winningIconIDs[i]].canAnimate = true;

                    }



                }
                linenum++;

            }



            Debug.Log(" array length " + winningLines.length);

            // Setting LineIndex to the win count puts the cycling display first into the phase
            // that shows all winning lines at once.
            LineIndex = winningLines.length;

            /* Have to add in a check for this because there's the possibility that we could already be in the middle of a bonus game/free spins */
            if (tempScatter > 0)
            {

                freespinanim.GetComponent<Animation>().Stop();
                freespinanim.GetComponent<Animation>().Play();
                scatterTimer = 2f;
                // Scatter wins add to any free spins still left, so they stack.
                scattersLeft += tempScatter;
                tempScatter = 0;


                if (tempBonusState == 0 && specialAudio)
                {
                    if (specialAudio.isPlaying)
                        specialAudio.Stop();
                    playSepcialAudio(audioInfo[2].audioVolume, audioInfo[2].audioClip);
                }
            }
            /* Have to add in a check for this because there's the possibility that we could already be in the middle of a bonus game/free spins */
            if (tempBonusState > 0)
            {
                picks = tempBonusState;
                StartCoroutine_Auto(BonusFade());

            }

            if (isJackPot)
            {
                jackpotanim.GetComponent<Animation>().Stop();
                jackpotanim.GetComponent<Animation>().Play();
                // The jackpot is added to this spin's line payout and is not scaled by the bet.
                payout += jackpotWin;
                int jackpotCount = PlayerPrefs.GetInt("JPcount", 0);
                jackpotCount++;
                PlayerPrefs.SetInt("JPcount", jackpotCount);


                if (PlayerPrefs.GetFloat("Sound", 1) > 0)

                    jackpotanim.GetComponent<AudioSource>().Play();

            }

            /* If the user won something in this spin, update their coins and let them see all the effects! */
            if (payout > 0)
            {
                AddCoins(payout, true);
                displayWinningEffects = true;
            }
            else
            {
                if (isAutospin)
                {
                    // On autospin with no win, the next spin starts after a short pause. Wins
                    // instead chain through the effects timer in Update.
                    yield return new WaitForSeconds(1.5f);
                    AutoSpinHelper();
                }

            }

            /* Return some buttons to their normal value */
            if (scattersLeft == 0)
                LightenButtons();


            if (isAutospin)
                DarkenButtons();


            /* Were there any animated icons? If so, turn them off! */
            for (int r = 0; r < reelInfo.Length; r++)
                CheckForAnimatedIcons(r);
            /* Update the text again to make our games all fancy and shizzle schmizzle */
            UpdateText();
        }
    }

    /* In charge of calculating when we get free games */
    public virtual void EngageScatters()
    {
        /* Make sure the scatter spin object is active, so the user can see when they've won free spins */
        if (!scatterObject.activeSelf)
            scatterObject.SetActive(true);

        /* We can only start incrementing this timer when we aren't spinning/in a bonus game */
        if (!spinning && !inBonusGame)
            scatterTimer -= Time.deltaTime;

        /* If we're spinning and we're still at 1, we shouldn't have started spinning at all anyway. Set it to one for saferz */
        if (spinning && scatterTimer != 1)
            scatterTimer = 1;

        /* Once we've waited for one second, start spinning. Set the timer back to one once we're done */
        if (scatterTimer < 0)
        {
            Spin(0f);
            scatterTimer = 1;
            scattersLeft--;
            if (scattersLeft == 0)
                scatterObject.SetActive(false);
        }
    }

    /* Handles fading in the bonus screen and distributing and setting up all our values */
    public virtual IEnumerator BonusFade()
    {
        /* Set it to true so that we'll be in the bonus */
        inBonusGame = true;

        /* Make sure the scatter spinner gets removed otherwise it'll show up on top of everything */
        if (scatterObject.activeSelf)
            scatterObject.SetActive(false);

        /* Reset the amount of winning amounts we got before */
        bonusInfo.bonusAmountText.text = tempBonusState.ToString();
        bonusInfo.bonusInfoParent.SetActive(true);
        /* Distribute new amounts so we don't have the same amounts over and over again */
        RandomArrangement(bonusInfo.winningAmounts);

        if (GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().Stop();

        if (audioInfo.Length > 3)
            playSepcialAudio(audioInfo[3].audioVolume, audioInfo[3].audioClip);




        bonusInfo.bonusText.GetComponent<Animation>().Play("ShowBonusWord");

        // Waits for the bonus word animation to finish before tearing down the line effects.
        yield return new WaitForSeconds(3.1f);
        /*Reset the temp bonus state so that we don't get free trips to the bonus game :D boooooo */
        tempBonusState = 0;



        if (displayWinningEffects)
            displayWinningEffects = false;
        effectsTimer = 0;

        if (LineIndex < winningLines.length && isIconScalingOn)
            StopIconScale();


        coinShower.enableEmission = false;


        foreach (LineInfo info in linesInfo.lineInfo)
        {
            info.lineParent.SetActive(false);
            info.lineparticle.SetActive(false);
        }

        for (int HGcounter = 0; HGcounter < HG.Length; HGcounter++)
        {
            HG[HGcounter].SetActive(false);

        }

        /* Set it after the bonus word has shown so that we see our bonus game a little before we hide the lines etc. This is so the screen wont flicker */
        fadeValue = 0;
        userData.fluxCoins = userData.coins;
        /* Deactivate this so the user can't sneakily spin while a bonus game is running */
        foreach (ReelInfo reel in reelInfo)
            reel.reel.SetActive(false);

        if (audioInfo.Length > 4)
            playSepcialAudio(audioInfo[4].audioVolume, audioInfo[4].audioClip);



        bonusInfo.bonusBackground.GetComponent<Animation>().Play("BonusStart1");
        /* Also play the music! */
        if (audioInfo.Length > 5)
        {
            if (PlayerPrefs.GetFloat("Music", 1) > 0)
            {
                bonusInfo.bonusBackground.GetComponent<AudioSource>().loop = true;
                bonusInfo.bonusBackground.GetComponent<AudioSource>().clip = audioInfo[5].audioClip;
                bonusInfo.bonusBackground.GetComponent<AudioSource>().Play();
            }
        }
        /* Set the amounts and enable the boxes */
        for (int i = 0; i < bonusInfo.bonusItemInfo.Length; i++)
        {

            bonusInfo.bonusItemInfo[i].@object.GetComponent<Renderer>().enabled = true;
            bonusInfo.bonusItemInfo[i].@object.GetComponent<Collider>().enabled = true;
            bonusInfo.bonusItemInfo[i].@object.GetComponent<BonusObjectValue>().Value = bonusInfo.winningAmounts[i] * betAmounts[(int)currentBet];
        }
    }

    /* As the name says... :O */
    public virtual void RandomArrangement(float[] values)
    {
        for (int i = values.Length - 1; i > 0; i--)
        {
            // Random.Range with int bounds excludes the upper bound, so element i never stays in
            // place. This makes it Sattolo's shuffle rather than Fisher-Yates.
            int rand = Random.Range(0, i);
            float temp = values[i];
            values[i] = values[rand];
            values[rand] = temp;
        }
    }
    /* Checks how many times we've picked an opening, and finishes the bonus game once all picks are gone */

    public virtual IEnumerator CheckPicks()
    {
        if (picks == 0)
        {
            // The one-second pause lets the last picked value show before the bonus ends.
            yield return new WaitForSeconds(1);
            StartCoroutine_Auto(EndBonusGame());
        }

    }

    public virtual IEnumerator EndBonusGame()
    {
        /* First, set picks to 0 so that we don't get into any weird logic */
        picks = 0;

        bonusInfo.bonusInfoParent.SetActive(false);
        /* Disable all our votes and show the values so that we know what we got */
        for (int i = 0; i < bonusInfo.bonusItemInfo.Length; i++)
        {

            bonusInfo.bonusItemInfo[i].@object.GetComponent<Renderer>().enabled = false;
            bonusInfo.bonusItemInfo[i].@object.GetComponent<Collider>().enabled = false;
            bonusInfo.bonusItemInfo[i].@object.GetComponent<BonusObjectValue>().displayValue = true;
        }

        /* Show the votes for 2 seconds before we start playing board game music and stuff */
        yield return new WaitForSeconds(2);


        /* Reset the value thingy */
        for (int i = 0; i < bonusInfo.bonusItemInfo.Length; i++)
        {

            bonusInfo.bonusItemInfo[i].valueOpacity = 0;
            bonusInfo.bonusItemInfo[i].@object.GetComponent<BonusObjectValue>().displayValue = false;

        }

        /* This happens after 2 seconds so the bonus game and the votes fade out at the same time */
        if (bonusInfo.bonusBackground.GetComponent<Animation>()["BonusEnd1"])
            bonusInfo.bonusBackground.GetComponent<Animation>().Play("BonusEnd1");
        /* Play Boardgame music (that's the most realistic music for the Wheel of Fortune theme ;)  */
        if (audioInfo.Length > 7 && audioInfo[7].audioClip)
            playSepcialAudio(audioInfo[7].audioVolume, audioInfo[7].audioClip);



        /* No longer in the bonus game */
        inBonusGame = false;


        fadeValue = 1f;
        /* Set all our reels back to active */
        foreach (ReelInfo reel in reelInfo)
            reel.reel.SetActive(true);
        /* Wait 1 second before showing all the other awesome stuff that can happen after you complete a bonus round- the value of your winnings! */
        yield return new WaitForSeconds(1);


        // Bonus winnings are paid only after the board fades out and the reels come back.
        AddCoins(bonusWinnings, true);
        displayWinningEffects = true;

        /* Reset winnings for the next time */
        bonusWinnings = 0;
        UpdateText();

        /* Let the game think it had won something, so that it doesn't just appear or start spinning again! */
        if (winningLines.length > 0)
            displayWinningEffects = true;

        /* Lets wait one second so that people notice that their money counter has been increased */
        yield return new WaitForSeconds(1);

        /* Stop the music if it's still playing - have to make sure because it's in a block from an audioInfo */
        if (bonusInfo.bonusBackground.GetComponent<AudioSource>().isPlaying)
        {
            bonusInfo.bonusBackground.GetComponent<AudioSource>().Stop();
            gameMusic.volume = 0.5f;
        }


        if (isAutospin)
        {
            yield return new WaitForSeconds(1.5f);
            AutoSpinHelper();
        }
    }

    /* Shows the next line */
    public virtual void IncreaseLines()
    {
        if (!spinning && !inBonusGame && !scatterSpinning)
        {
            counter = 0;
            displayWinningEffects = false;
            foreach (LineInfo info in linesInfo.lineInfo)
            {
                info.lineParent.SetActive(false);
                info.lineparticle.SetActive(false);
            }

            for (int i = 0; i < HG.Length; i++)
                HG[i].SetActive(false);

            LightenAllIcons();

            LineInfo winningLine = null;

            isIconScalingOn = false;

            for (int i = 0; i < winningLines.length; i++)
            {
                winningLine = winningLines[i] as LineInfo;
                for (int j = 0; j < winningLine.winningIconIDs.Length; j++)
                {
                    int reel = WinningReel(j);
                    GameObject tempIcon = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[j]].sprite;
                    iTween.Stop(tempIcon);
                    tempIcon.transform.localScale = new Vector3(2.49f, 2.49f, 1f);

                }
            }

            // The line count wraps around between 1 and the number of defined lines.
            if (lineCount < linesInfo.lineInfo.Length)
                lineCount++;
            else
                lineCount = 1;

            UpdateText();
            SetVisuals();
        }
    }

    /* Shows the previous line */
    public virtual void DecreaseLines()
    {
        if (!spinning && !inBonusGame && !scatterSpinning)
        {
            counter = 0;
            displayWinningEffects = false;
            foreach (LineInfo info in linesInfo.lineInfo)
            {
                info.lineParent.SetActive(false);
                info.lineparticle.SetActive(false);
            }
            for (int i = 0; i < HG.Length; i++)
                HG[i].SetActive(false);

            LightenAllIcons();

            LineInfo winningLine = null;

            isIconScalingOn = false;

            for (int i = 0; i < winningLines.length; i++)
            {
                winningLine = winningLines[i] as LineInfo;
                for (int j = 0; j < winningLine.winningIconIDs.Length; j++)
                {
                    int reel = WinningReel(j);
                    GameObject tempIcon = reelInfo[reel].slotOrder[reelInfo[reel].slotOrder.Length - 1 - winningLine.winningIconIDs[j]].sprite;
                    iTween.Stop(tempIcon);
                    tempIcon.transform.localScale = new Vector3(2.49f, 2.49f, 1f);

                }
            }
            if (lineCount > 1)
                lineCount--;
            else
                lineCount = linesInfo.lineInfo.Length;

            UpdateText();
            SetVisuals();
        }
    }

    public virtual void BonusCheat()
    {
        Debug.Log("In Bonus Cheat");
        if (spinning)
            tempBonusState = 3;
    }

    public virtual void ScatterCheat()
    {
        if (spinning)
            tempScatter = 3;
    }

    public virtual void JackPotCheat()
    {
        isJackPot = true;
    }
    public virtual void AutoSpin()
    {
        Debug.Log("Inside AutoSpin");
        if (scattersLeft == 0)
        {
            if (userData.coins >= lineCount * betAmounts[(int)currentBet])
            {
                Debug.Log("Inside AutoSpin coins not zero");
                isAutospin = true;
                AutoSpinHelper();


                mysprite.SetActive(false);
                myspritetwo.SetActive(true);
            }
            else
            {
                isAutospin = false;
                BuyButton.SendMessage("OnClick");
            }
        }

    }

    public virtual void AutoSpinHelper()
    {
        if (scattersLeft == 0)
            Spin(lineCount * betAmounts[(int)currentBet]);
    }

    public virtual void StopAutoSpin()
    {
        Debug.Log("Inside AutoSpin Stop");
        isAutospin = false;
        mysprite.SetActive(true);
        myspritetwo.SetActive(false);
        LightenButtons();
    }

    public virtual void SetVisuals()
    {
        displayWinningEffects = false;
        /* For each line, show it if it's within the amount of lines that should be shown */
        for (int i = 1; i < linesInfo.lineInfo.Length + 1; i++)
        {
            if (i <= lineCount)
                linesInfo.lineInfo[i - 1].lineParent.SetActive(true);

            if (i > lineCount)
                linesInfo.lineInfo[i - 1].lineParent.SetActive(false);
        }
    }

    public virtual void IncreaseBet()
    {
        if (!spinning && !inBonusGame && !scatterSpinning)
        {
            // The bet index wraps around between 0 and maxBet.
            if (currentBet == maxBet)
                currentBet = 0;
            else
                currentBet += 1;

            UpdateText();
        }
    }
    public virtual void DecreaseBet()
    {
        if (!spinning && !inBonusGame && !scatterSpinning)
        {
            if (currentBet == 0)
                currentBet = maxBet;
            else
                currentBet -= 1;

            UpdateText();
        }
    }

    /* Handle getting the points we need to draw the lines on later! */
    public virtual void GenerateLineInfo()
    {
        for (int r = 0; r < 5; r++)
        {
            for (int icon = 0; icon < 3; icon++)
            {
                /* Subtract 3.8f because the first reel is off screen */
                linePositions[r * 3 + icon] = reelInfo[r].slotOrder[reelInfo[r].slotOrder.Length - 1 - icon].sprite.transform.position + new Vector3(reelInfo[r].slotOrder[reelInfo[r].slotOrder.Length - 1 - icon].size.x / 2, 0, -0.5f) - new Vector3(3.8f, 0, 0);
            }
        }

        for (int i = 0; i < linesInfo.lineInfo.Length; i++)
        {
            if (linesInfo.lineInfo[i].lineParent)
            {
                linesInfo.lineInfo[i].lineParent.SetActive(false);

                /* Generate a new Material and assign a colour to it */
                linesInfo.lineInfo[i].lineParent.GetComponent<Renderer>().material = new Material(linesInfo.lineShader);
                linesInfo.lineInfo[i].lineParent.GetComponent<Renderer>().sharedMaterial.color = linesInfo.lineInfo[i].thisColor;

                System.Array.Resize(ref linesInfo.lineInfo[i].lineNumbers, 5);
                // Each row is turned into a faceIcons index by adding reel * 3, so the middle row
                // on reel 2 becomes index 7.
                linesInfo.lineInfo[i].lineNumbers[0] = (int)linesInfo.lineInfo[i].LineNumbers.firstReel;
                linesInfo.lineInfo[i].lineNumbers[1] = (int)linesInfo.lineInfo[i].LineNumbers.secondReel + 3;
                linesInfo.lineInfo[i].lineNumbers[2] = (int)linesInfo.lineInfo[i].LineNumbers.thirdReel + 6;
                linesInfo.lineInfo[i].lineNumbers[3] = (int)linesInfo.lineInfo[i].LineNumbers.forthReel + 9;
                linesInfo.lineInfo[i].lineNumbers[4] = (int)linesInfo.lineInfo[i].LineNumbers.fifthReel + 12;

                // Lines whose box sits to the right of centre are drawn from right to left.
                if (linesInfo.lineInfo[i].lineBoxPosition.x > 0)
                    ReverseLineVisuals(i);
                else
                    LineVisuals(i);
            }
        }
    }

    /* Creates a new, inactive line object with five segments under the line manager */
    public virtual void GenerateNewLine()
    {



        /* If we haven't got a line manager, we need one of those */
        if (!lines)
        {
            // A LineManager parent is created lazily, the first time a line is generated.
            GameObject line = new GameObject();
            line.name = "LineManager";
            lines = line;
        }



        GameObject newLine = new GameObject();
        newLine.AddComponent<LineRenderer>();
        newLine.name = "NewLine";

        for (int i = 0; i < 5; i++)
        {
            GameObject template = new GameObject();
            template.AddComponent<LineRenderer>();
            template.name = "Segment " + i;
            template.transform.parent = newLine.transform;
        }
        newLine.transform.parent = lines.transform;
        // New lines start inactive and with five segment children, the count that LineVisuals
        // expects through GetChild.
        newLine.SetActive(false);
        generatingLine = false;
    }
    /* This handles calculating where to actually put the lines */
    public virtual void LineVisuals(int ID)
    {
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(0, linesInfo.lineInfo[ID].lineBoxPosition + new Vector3(0.5f, 0, -0.5f));
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[0]]);
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);

        Transform last = linesInfo.lineInfo[ID].lineParent.transform;

        for (int x = 0; x < 5; x++)
        {
            Transform segment = linesInfo.lineInfo[ID].lineParent.transform.GetChild(x);
            segment.GetComponent<LineRenderer>().material = last.GetComponent<Renderer>().sharedMaterial;
            segment.GetComponent<LineRenderer>().SetPosition(0, linePositions[linesInfo.lineInfo[ID].lineNumbers[x]]);
            segment.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
            if (x < 4)
            {
                segment.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[x + 1]]);
                segment.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
            }
            else
            {
                segment.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[x]] + new Vector3(5, 0, 0));
                segment.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
            }
            last = segment;
        }
    }

    /* Handles putting the lines from right to left */
    public virtual void ReverseLineVisuals(int ID)
    {
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(0, linesInfo.lineInfo[ID].lineBoxPosition - new Vector3(0.5f, 0, 0.5f));
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[4]]);
        linesInfo.lineInfo[ID].lineParent.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);


        Transform last = linesInfo.lineInfo[ID].lineParent.transform;
        for (int x = 4; x > -1; x--)
        {
            Transform segment = linesInfo.lineInfo[ID].lineParent.transform.GetChild(x);
            segment.GetComponent<LineRenderer>().sharedMaterial = last.GetComponent<Renderer>().sharedMaterial;
            segment.GetComponent<LineRenderer>().SetPosition(0, linePositions[linesInfo.lineInfo[ID].lineNumbers[x]]);
            segment.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);


            if (x > 0)
            {
                segment.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[x - 1]]);
                segment.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
            }
            else
            {
                segment.GetComponent<LineRenderer>().SetPosition(1, linePositions[linesInfo.lineInfo[ID].lineNumbers[x]] - new Vector3(5, 0, 0));
                segment.GetComponent<LineRenderer>().SetWidth(linesInfo.lineWidth, linesInfo.lineWidth);
            }
            last = segment;
        }
    }

    /* Handles generating a new array of 5 reels */
    public virtual void UpdateAmountOfReels()
    {
        System.Array.Resize(ref reelInfo, 5);
        for (int i = 0; i < 5; i++)
        {
            reelInfo[i] = new ReelInfo();

            reelInfo[i].spinning = true;
            reelInfo[i].reel = new GameObject();
            reelInfo[i].reel.name = "Reel " + i;
            reelInfo[i].reel.transform.parent = this.transform;
            /* Add an audioSource so that we can play different sounds on every reel for the "stop" btn */
            reelInfo[i].reel.AddComponent<AudioSource>();
            reelInfo[i].reel.GetComponent<AudioSource>().playOnAwake = false;
        }
    }

    /* Handles updating the amount of icons per each reel. Every reel must have the amount of icons on it, so that we can tell it to spin upwards and keep a good reel speed. */
    public virtual void UpdateIconsPerReel()
    {
        for (int i = 0; i < reelInfo.Length; i++)
        {
            int extraIcons = i * iconsPerReelDifference;

            System.Array.Resize(ref reelInfo[i].slotOrder, iconsPerReel + extraIcons);

            float currentFreq;
            float randomChance;
            int randomIcon = 0;
            for (int j = 0; j < (iconsPerReel + extraIcons); j++)
            {

                reelInfo[i].slotOrder[j] = new SlotInfo();

                GameObject slotTemp = new GameObject();
                slotTemp.AddComponent<SpriteRenderer>();
                slotTemp.name = "Slot " + j;
                reelInfo[i].slotOrder[j].sprite = slotTemp;
                reelInfo[i].slotOrder[j].sprite.transform.localScale = new Vector3(iconSize, iconSize, 1);
                if (iconInfo.Length > 0)
                {

                    /* Decide what icon we spawn on this reel/slot */

                    while (true)
                    {
                        // This is rejection sampling. A random icon is kept with probability 1 /
                        // (frequency + 1), so a frequency of 0 is always accepted and a frequency
                        // of 3 is accepted a quarter of the time. Higher frequency therefore makes
                        // an icon rarer. The loop ends only because a frequency of 0 or more
                        // always gives a chance above zero.
                        randomIcon = Random.Range(0, iconInfo.Length);
                        currentFreq = (int)iconInfo[randomIcon].frequency + 1;
                        randomChance = Random.value;

                        if (1 / currentFreq > randomChance)
                        {
                            break;
                        }


                    }

                    if (!iconsSet)
                        reelInfo[i].slotOrder[j].ID = randomIcon;

                    if (iconsSet)
                    {

                        // Slots 0 to 2 get the previous face icons in reverse order, so after the
                        // reel is rebuilt its bottom shows what was on screen before the spin. The
                        // random pick above is still drawn and then discarded for these slots.
                        if (j < 3)
                        {
                            reelInfo[i].slotOrder[j].ID = prevFaceIcons[i * 3 + 2 - j];
                        }
                        else
                            reelInfo[i].slotOrder[j].ID = randomIcon;
                    }


                    /* Set the sprite, size, and position */
                    reelInfo[i].slotOrder[j].sprite.GetComponent<SpriteRenderer>().sprite = iconInfo[reelInfo[i].slotOrder[j].ID].sprite;
                    reelInfo[i].slotOrder[j].size = new Vector2(reelInfo[i].slotOrder[j].sprite.GetComponent<SpriteRenderer>().bounds.extents.x * 2, reelInfo[i].slotOrder[j].sprite.GetComponent<SpriteRenderer>().bounds.extents.y * 2);
                    // X spaces reels one icon width apart, centred around the 2.5 offset plus
                    // 3.75. Y stacks slots upward from the reel's position by index.
                    reelInfo[i].slotOrder[j].sprite.transform.position = new Vector3(i * reelInfo[i].slotOrder[j].size.x - reelInfo[i].slotOrder[j].size.x * 2.5f + 3.75f, reelInfo[i].reel.transform.position.y + j * reelInfo[i].slotOrder[j].size.y, 0);
                }
                slotTemp.transform.parent = reelInfo[i].reel.transform;
            }

            // The reel starts one icon height below zero and spins toward targetPosition. That
            // target is (slots - 2) icon heights down, which brings the last three slots into
            // view.
            RepositionReel(i, -reelInfo[i].slotOrder[0].size.y);

            reelInfo[i].targetPosition = reelInfo[i].slotOrder[0].size.y * -(iconsPerReel + extraIcons - 2);
        }

        prevIconCount = iconsPerReel;
    }

    /* Simply sets the reel position to one that we specify */
    public virtual void RepositionReel(int ID, float yPos)
    {
        Vector3 position = reelInfo[ID].reel.transform.position;
        position.y = yPos;
        reelInfo[ID].reel.transform.position = position;
    }

    public virtual void CreateLine()
    {
        generatingLine = true;
    }

    /* Handles destroying any previous reels */
    public virtual void RemovePreviousReels()
    {
        // DestroyImmediate is used because the component also runs in edit mode, where deferred
        // Destroy is not allowed.
        if (reelInfo.Length > 0)
        {
            foreach (ReelInfo reel in reelInfo)
            {
                if (reel.slotOrder.Length > 0)
                {
                    for (int i = 0; i < reel.slotOrder.Length; i++)
                        DestroyImmediate(reel.slotOrder[i].sprite);
                }
                DestroyImmediate(reel.reel);
            }
        }
    }

    /* Handles Adding coins & XP - these are mainly in case id want to change it to use a different Userdata script in future */
    public virtual void AddCoins(float amount, bool increment)
    {
        // The bet index is passed to UserData along with the amount. totalPayout is updated even
        // when there is no UserData.
        if (userData)
            userData.AddCoins(amount, increment, (int)currentBet);
        totalPayout += amount;
    }

    public virtual void AddExperience(float amount)
    {
        if (userData)
            userData.AddExperience(amount);
    }
    #endregion

    #region Bonus GUI

    /* This displays the values of the opened winning boxes */
    public virtual void OnGUI()
    {
        if (inBonusGame)
        {
            foreach (BonusItemInfo info in bonusInfo.bonusItemInfo)
            {
                if (info.@object)
                {
                    BonusObjectValue objectValue = info.@object.GetComponent<BonusObjectValue>();

                    if (objectValue.displayValue)
                    {
                        Vector3 objectPos = bonusInfo.bonusCamera.WorldToScreenPoint(info.@object.transform.position);
                        Vector2 objectPosGUI = new Vector2(objectPos.x, Screen.height - objectPos.y);
                        // The value label fades in at a rate set by the frame time. EndBonusGame
                        // resets the opacity to 0 for the next round.
                        info.valueOpacity = Mathf.Lerp(info.valueOpacity, 1, Time.deltaTime);

                        GUI.color = new Color(1, 1, 1, info.valueOpacity);
                        objValueStr = objectValue.Value.ToString();
                        GUI.Label(new Rect(objectPosGUI.x - 200, objectPosGUI.y - 200, 400, 400), objValueStr, textStyle);
                    }
                }
            }
        }
    }
    #endregion
}
