using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class showCoins : MonoBehaviour {

    int lastLevel;
    int coins;
    int coinsEarned;
    public bool count;
    public bool showEarned;
    public bool showTime;
    public bool showFirstPlace;
    public bool showAllCoins;
    public bool showSpecial;
    public bool isCoroutine = true;
    bool isCounting;
    public bool specialCheckbox;
    AudioSource aud;
    public AudioClip audio;
    public AudioClip finish;
    /// <summary>
    /// Shared by every instance. 99 means counting has not started, 1 to 5 drain coinsEarned and
    /// then mission1 to mission4 into globalCoins, and 88 means finished. Only the specialCheckbox
    /// instance moves it from 99 to 1 and to 88.
    /// </summary>
    public static int pos;
    public GameObject returnButton;
    int final;
    int m1;
    int m2;
    int m3;
    int m4;
    public GameObject newWorld;
    public AudioSource münze;


	// Use this for initialization
	void Start ()
    {
        // f check == true, than the newWorld object is in this scene. so hide it
        if (specialCheckbox)
        {
            // Hidden until counting ends. Stage 88 shows the return button, and newWorld appears
            // only if a world is unlocked.
            newWorld.SetActive(false);
            returnButton.SetActive(false);
        }




        // level display coroutine check
        isCoroutine = true;
        //audiosource component
        aud = gameObject.GetComponent<AudioSource>();
        // set last level where the user trying to play
        lastLevel = SecPlayerPrefs.SecurePlayerPrefs.GetInt("levelSel", 0);

        m1 = MainScript.mission1;
        m2 = MainScript.mission2;
        m3 = MainScript.mission3;
        m4 = MainScript.mission4;

        // Every instance resets the shared stage when its scene starts.
        pos = 99;

        // get globalCoins an coinsearned from mainscript
        coins = MainScript.globalCoins;
        coinsEarned = MainScript.coinsEarned;

        //set audio for column
        if (specialCheckbox)
        {
            // showGoals waits aud.clip.length after each PlayOneShot(audio), so the clip must be
            // this sound for the timing to match.
            aud.clip = audio;
        }
        
    }

    /// <summary>
    /// OnGUI can run several times a frame. Each run re-reads MainScript, so the labels follow the
    /// values while they are being drained.
    /// </summary>
    void OnGUI()
    {
        if (Input.GetKeyDown(KeyCode.H))
        {
            MainScript.coinsEarned = 40;
        }
        //get coins from mainscript
        coins = MainScript.globalCoins;
        coinsEarned = MainScript.coinsEarned;

        // get mission values
        m1 = MainScript.mission1;
        m2 = MainScript.mission2;
        m3 = MainScript.mission3;
        m4 = MainScript.mission4;

        if (showEarned)
        {
            transform.GetComponent<Text>().text = "" + coinsEarned;
        }
        //set text in showEarned
        else if (showTime)
        {
            // A mission label is hidden once its value is 0 and its goal is reached, and nothing
            // here enables it again. showTime pairs mission2 with goals[1].
            if (MainScript.mission2 == 0 && MainScript.goals[1] == 1)
            {
                transform.GetComponent<Text>().enabled = false;
            }
            else
            {
                transform.GetComponent<Text>().text = "" + MainScript.mission2;
            }
        }
        else if (showFirstPlace)
        {
            if (MainScript.mission1 == 0 && MainScript.goals[0] == 1)
            {
                transform.GetComponent<Text>().enabled = false;
            }
            else
            {
                transform.GetComponent<Text>().text = "" + MainScript.mission1;
            }
        }
        else if (showAllCoins)
        {
            if (MainScript.mission3 == 0 && MainScript.goals[2] == 1)
            {
                transform.GetComponent<Text>().enabled = false;
            }
            else
            {
                transform.GetComponent<Text>().text = "" + MainScript.mission3;
            }
        }
        else if (showSpecial)
        {
            if (MainScript.mission4 == 0 && MainScript.goals[3] == 1)
            {
                transform.GetComponent<Text>().enabled = false;
            }
            else
            {
                transform.GetComponent<Text>().text = "" + MainScript.mission4;
            }
        }
        else
        {
            transform.GetComponent<Text>().text = "" + coins;
        }

        // when all objects have been looped, show return button
        if (pos == 88)
        {
            if (specialCheckbox)
            {
                returnButton.SetActive(true);
            }
            StopCoroutine("counting");
        }

        // count must be false so the coins wont get lost
        if (count == false)
        {
            //showGoals Coroutine starts
            if (isCoroutine)
            {
                // isCoroutine lets showGoals start only once per scene. counting starts anew on
                // the OnGUI call after the last one ended.
                StartCoroutine(showGoals());
            }

            isCoroutine = false;
            // counting Coroutine, one at a time
            if (!isCounting)
            {
                isCounting = true;
                StartCoroutine("counting");
            }
        }
        //save the coins and reset coinsearned when count is true
        else
        {
            // Runs on every OnGUI call while count is true, rewriting both saved values each time.
            SecPlayerPrefs.SecurePlayerPrefs.SetInt("coinsEarned", 0);
            SecPlayerPrefs.SecurePlayerPrefs.SetInt("coins", coins);
            SecPlayerPrefs.SecurePlayerPrefs.Save();
        }

    }

    //Coroutine 
    IEnumerator showGoals()
    {
        //only if this script is called in main scene the coroutine is active
        if (pos == 99)
        {
            // Instances without specialCheckbox only wait here and light nothing.
            yield return new WaitForSeconds(1.4f);

            // A column lights when its goal is reached or its mission still holds coins. Children
            // 0 to 3 must exist in that order.
            if (MainScript.goals[0] != 0 || MainScript.mission1 != 0)
            {
                //change column color of first managed goal
                if (specialCheckbox)
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                    aud.PlayOneShot(audio);
                    yield return new WaitForSeconds(aud.clip.length);
                    aud.Stop();
                }
            }

            if (MainScript.goals[1] != 0 || MainScript.mission2 != 0)
            {
                //change column color of second managed goal
                if (specialCheckbox)
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                    aud.PlayOneShot(audio);
                    yield return new WaitForSeconds(aud.clip.length);
                    aud.Stop();
                }
            }

            if (MainScript.goals[2] != 0 || MainScript.mission3 != 0)
            {
                //change column color of third managed goal
                if (specialCheckbox)
                {
                    transform.GetChild(2).gameObject.SetActive(true);
                    aud.PlayOneShot(audio);
                    yield return new WaitForSeconds(aud.clip.length);
                    aud.Stop();
                }
            }
            if (MainScript.goals[3] != 0 || MainScript.mission4 != 0)
            {
                //change column color of forth managed goal
                if (specialCheckbox)
                {
                    transform.GetChild(3).gameObject.SetActive(true);
                    aud.PlayOneShot(audio);
                    yield return new WaitForSeconds(aud.clip.length);
                    aud.Stop();
                }
            }

            //change pos for other objects who will follow
            if (specialCheckbox)
            {
                pos = 1;
            }
        }
    }

    /// <summary>
    /// Each run moves at most one coin per stage before its first wait and ends 0.3 s later, so
    /// an instance moves a coin about every 0.3 s. When a source reaches 0, a 1 s pause passes
    /// before the next stage.
    /// </summary>
    IEnumerator counting()
    {
        //first pos to loose coins

        if (pos == 1 && MainScript.coinsEarned > 0)
        {
            MainScript.coinsEarned--;
            münze.Play();
            MainScript.globalCoins++;
        }
        if (pos == 1 && MainScript.coinsEarned == 0)
        {
            yield return new WaitForSeconds(1f);
            pos = 2;
        }

        //second pos to loose coins
        if (pos == 2 && MainScript.mission1 > 0)
        {
            MainScript.mission1--;
            münze.Play();
            MainScript.globalCoins++;
        }
        if (pos == 2 && MainScript.mission1 == 0)
        {
            yield return new WaitForSeconds(1f);
            pos = 3;
        }

        //third pos to loose coins
        if (pos == 3 && MainScript.mission2 > 0)
        {
            MainScript.mission2--;
            münze.Play();
            MainScript.globalCoins++;
        }
        if (pos == 3 && MainScript.mission2 == 0)
        {
            yield return new WaitForSeconds(1f);
            pos = 4;
        }

        //forth pos to loose coins
        if (pos == 4 && MainScript.mission3 > 0)
        {
            MainScript.mission3--;
            münze.Play();
            MainScript.globalCoins++;
        }
        if (pos == 4 && MainScript.mission3 == 0)
        {
            yield return new WaitForSeconds(1f);
            pos = 5; 
        }

        //fifth pos to loose coins
        if(pos == 5 && MainScript.mission4 > 0)
        {
            MainScript.mission4--;
            münze.Play();
            MainScript.globalCoins++;
        }
        if (pos == 5 && MainScript.mission4 == 0)
        {
            yield return new WaitForSeconds(1f);
            // Unlocks the next world only when all four goals are 1, gVersus has an entry for it,
            // and that entry is not 1. Example: levelSel 2 checks gVersus[3], needs a Length of at
            // least 4, then writes level 3.
            if (specialCheckbox)
            {
                // open special world when goals are managed, special world is locked and level is in range
                if(MainScript.goals[0] == 1 && MainScript.goals[1] == 1 && MainScript.goals[2] == 1 && MainScript.goals[3] == 1 && MainScript.gVersus.Length > SecPlayerPrefs.SecurePlayerPrefs.GetInt("levelSel", 0) + 1 && MainScript.gVersus[SecPlayerPrefs.SecurePlayerPrefs.GetInt("levelSel", 0) + 1] != 1)
                {
                    // new world label to open a new level
                    newWorld.SetActive(true);

                    // request to write levelstring 
                    MainScript.writeLevels(SecPlayerPrefs.SecurePlayerPrefs.GetInt("levelSel", 0) + 1, 0);
                }
                // Short pause after the label before stage 88 shows the return button.
                yield return new WaitForSeconds(0.5f);
                // last pos
                pos = 88;

            }
            isCounting = false;
            yield break;
        }
        yield return new WaitForSeconds(0.3f);
        isCounting = false;

    }

    /// <summary>
    /// Flips count rather than setting it, so a second call returns to counting mode.
    /// </summary>
    public void makeTrue()
    {
        count = !count;
    }
}
