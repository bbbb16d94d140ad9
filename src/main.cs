/*
 * Simulates a phone: calls come in at random intervals, the player can dial contacts, and each
 * call plays a level's sound clip before a fail sound ends it. Update runs four per-frame steps,
 * and the isDial, isCalling and isTalk flags decide which timers count down. LoadLevel starts a
 * call, PickupPhone moves it to talking, and CloseLevel resets everything and sets the next random
 * call. The callable levels are the free ones plus each locked one whose LockItem is available.
 */
using UnityEngine;
using System.Collections.Generic;

public class Main : MonoBehaviour {

    public static Main Instance;

    public List<GameObject> freeLevels;
    public List<GameObject> lockLevels;

    public List<LockItem> lockItems;

    public List<GameObject> levels;

    public int currentLevelIndex;

    public AudioClip[] levelSound;
    public bool useRandomSounds;
    public AudioClip callSound;
    public AudioClip dialSound;
    public AudioClip failSound;

    public UILabel clockLabel;

    public GameObject homeScreenContainer;
    public GameObject contactsContainer;
    public GameObject callContainer;
    public GameObject callButtons;
    public GameObject talkButtons;

    public bool isTalk;
    public bool isCalling;
    public bool isDial;
    public float talkTime;

    public float callTime = 10;
    public float randomCallTime = 10;
    public float randomAnswerTime = 3;
    private float randomCallTimer;
    private float randomAnswerTimer;
    private bool isFailPlayed;
    private int soundIndex;

    void OnEnable()
    {
        // The handler is subscribed only while enabled and removed in OnDisable, so a disabled
        // Main gets no list rebuilds.
        RewardedVideoController.OnUpdateLockStateItem += UpdateListLevels;
    }

    private void OnDisable()
    {
        RewardedVideoController.OnUpdateLockStateItem -= UpdateListLevels;
    }

    void Awake()
    {
        Instance = this;
        // Float range, so with the default randomCallTime of 10 the first random call comes 10 to
        // 20 seconds in.
        randomCallTimer = Random.Range(randomCallTime, randomCallTime * 2);
    }

    // Use this for initialization
    void Start ()
    {

        InitLockItems();

        for (int i = 0; i < freeLevels.Count; i++)
        {
            levels.Add(freeLevels[i]);
        }

        RewardedVideoController.Instance.UpdateLockStateItem();

    }
	
	// Update is called once per frame
	void Update ()
    {
        TalkTimer();
        MakeRandomCall();
        UpdateClock();
        OpponentPickupPhone();
    }

    void OpponentPickupPhone()
    {
        if (isDial)
        {
            randomAnswerTimer -= Time.deltaTime;

            if (randomAnswerTimer <= 0)
            {
                isDial = false;
                PickupPhone();
            }
        }
    }

    void UpdateClock()
    {
        clockLabel.text = System.DateTime.Now.ToString("HH:mm");
    }

    void MakeRandomCall()
    {
        // Counts down only between calls; LoadLevel sets isCalling, which stops the countdown
        // until CloseLevel resets it.
        if (!isTalk && !isCalling)
        {
            randomCallTimer -= Time.deltaTime;

            if (randomCallTimer <= 0)
            {
                // isDial false marks an incoming call that rings with callSound; unlike a dialled
                // call, no timer answers it, so PickupPhone must be called.
                LoadLevel(Random.Range(0, levels.Count), false);
            }
        }
    }

    void SetCallButtons()
    {
        callButtons.SetActive(true);
        talkButtons.SetActive(false);
    }

    void SetTalkButtons()
    {
        callButtons.SetActive(false);
        talkButtons.SetActive(true);
    }

    public void InitLockItems()
    {
        // Activating and then deactivating makes Unity run Awake and OnEnable once on the
        // components under contactsContainer, while it stays hidden.
        contactsContainer.SetActive(true);
        contactsContainer.SetActive(false);
    }

    public void ToggleContacts()
    {
        contactsContainer.SetActive(!contactsContainer.activeSelf);
        homeScreenContainer.SetActive(!homeScreenContainer.activeSelf);
    }

    public void MakeCall1()
    {
        LoadLevel(0, true);
        // Runs after LoadLevel, because the SetCallButtons call inside it would otherwise leave
        // the call buttons showing.
        SetTalkButtons();
    }

    public void MakeCall2()
    {
        LoadLevel(1, true);
        SetTalkButtons();
    }

    public void MakeCall3()
    {
        LoadLevel(2, true);
        SetTalkButtons();
    }

    public void MakeCall4()
    {
        LoadLevel(3, true);
        SetTalkButtons();
    }

    public void MakeCall5()
    {
        LoadLevel(4, true);
        SetTalkButtons();
    }

    public void MakeCall6()
    {
        LoadLevel(5, true);
        SetTalkButtons();
    }

    public void MakeCall7()
    {
        LoadLevel(6, true);
        SetTalkButtons();
    }

    public void LoadLevel(int levelIndex, bool isDial)
    {
        this.isDial = isDial;
        // soundIndex defaults to the level index, so level 2 plays levelSound[2] unless
        // useRandomSounds picks another clip.
        currentLevelIndex = soundIndex = levelIndex;
        levels[currentLevelIndex].SetActive(true);
        callContainer.SetActive(true);
        SetCallButtons();

        if (isDial)
        {
            SoundPlayer.Instance.PlayLoopSound(dialSound);
        } else
        {
            SoundPlayer.Instance.PlayLoopSound(callSound);
        }

        if (useRandomSounds)
        {
            soundIndex = Random.Range(0, levelSound.Length);
        }

        // Example: a 12 s clip and a 2 s fail sound give a talkTime of 14; TalkTimer plays the
        // fail sound at 2 and ends the call at 0.
        talkTime = levelSound[soundIndex].length + failSound.length;
        // With the default randomAnswerTime of 3, a dialled call is answered 3 to 6 seconds later.
        randomAnswerTimer = Random.Range(randomAnswerTime, randomAnswerTime * 2);
        isCalling = true;
    }

    public void PickupPhone()
    {
        SetTalkButtons();
        isTalk = true;

        // The ringing loop must stop first, because PlayLoopSound does nothing while the loop
        // source is playing.
        SoundPlayer.Instance.StopLoopSound();
        SoundPlayer.Instance.PlayLoopSound(levelSound[soundIndex]);
    }

    public void CancelCall()
    {
        CloseLevel();
    }

    void TalkTimer()
    {
        if (isTalk)
        {
            talkTime -= Time.deltaTime;

            // isFailPlayed limits this to once per call, and CloseLevel clears it.
            if (talkTime <= failSound.length && !isFailPlayed)
            {
                isFailPlayed = true;
                SoundPlayer.Instance.StopLoopSound();
                SoundPlayer.Instance.PlaySound(failSound);
            }

            if (talkTime <= 0)
            {
                isTalk = false;
                randomCallTimer = 0;
                CancelCall();
            }
        }
    }

    public void CloseLevel()
    {
        SoundPlayer.Instance.StopLoopSound();
        callContainer.SetActive(false);
        SetCallButtons();
        randomCallTimer = Random.Range(randomCallTime, randomCallTime * 2);
        // Uses currentLevelIndex, not soundIndex, so the level object hidden here is the one
        // LoadLevel activated.
        levels[currentLevelIndex].SetActive(false);
        isCalling = false;
        isTalk = false;
        isFailPlayed = false;
        isDial = false;
    }

    public void UpdateListLevels()
    {
        if (levels != null) levels.Clear();

        for (int i = 0; i < freeLevels.Count; i++)
        {
            levels.Add(freeLevels[i]);
        }

        foreach (LockItem li in lockItems)
        {
            // itemIndex counts from 1 here: an available LockItem with itemIndex 1 adds
            // lockLevels[0].
            if (li.available)
                levels.Add(lockLevels[li.itemIndex - 1]);
        }

        // Restores normal time if FreezeTime had stopped it.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
    }

    public void FreezeTime()
    {
        Time.timeScale = 0;
    }

    public void UnFreezeTime()
    {
        Time.timeScale = 1;
    }

    public void ShowBanner()
    {
        if (AdMob.Instance)
            AdMob.Instance.ShowInterstitialBanner();
    }
}
