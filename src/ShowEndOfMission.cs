/*
 * Runs the end-of-mission screen: Start banks the earned coins and mission rewards into the saved
 * total and unlocks the next level when all four goals are met, then Update drives two staged
 * coroutines. showGoals reveals each goal icon and reward text in turn, tracked by goalStep, and
 * once goalStep reaches 6, counting moves rewards one coin at a time from the MainScript counters
 * into MainScript.globalCoins, tracked by pos. Update rewrites every text from those shared static
 * counters each frame, so the displayed rewards tick down while the coin total ticks up. At pos 7
 * the proceed button is shown and counting stops.
 */
using System.Collections;
using System.Collections.Generic;
using SecPlayerPrefs;
using UnityEngine;
using UnityEngine.UI;

public class showEndofMission : MonoBehaviour {
	public Text m0;
	public Text m1;
	public Text m2;
	public Text m3;
	public Text m4;
	/// <summary>
	/// Goal icons for goals 0 to 3; each carries an Animator whose roto flag is set while its
	/// reward is being counted.
	/// </summary>
	public Image i1, i2, i3, i4;
	public Text coinsText;
	int publicCoins;
    public Button proceed;
    AudioSource aud;
    public AudioClip audio;
    public AudioClip finish;
    IEnumerator co1;
    public AudioSource münze;
    public AudioSource newWorldSnd;
    public GameObject newWorld;
    int selectedLevel;
    /// <summary>
    /// Set in Start when the next level was just unlocked; at pos 5 it makes counting show newWorld
    /// and play its sound.
    /// </summary>
    bool newLevel;
    /// <summary>
    /// Pause after a reveal stage: 0.35 seconds when something was shown, 0 when the stage had
    /// nothing to show.
    /// </summary>
    float timelength;
    /// <summary>
    /// Stage of counting: 0 is coins earned, 1 to 4 are the missions, 5 is the new-world notice, 6
    /// shows proceed, 7 means done.
    /// </summary>
    int pos;
    /// <summary>
    /// Stage of showGoals, starting at 1: steps 1 to 4 reveal the goals, 5 reveals coins earned,
    /// and 6 hands over to counting.
    /// </summary>
    int goalStep = 1;
    // Use this for initialization
    void Start () {
		// The saved total grows by the full reward before any animation, so the later count only
		// animates values already stored; for example, 12 earned coins with missions 5, 0, 3 and 0
		// add 20.
		SecurePlayerPrefs.SetInt ("globalCoinsInsg", SecurePlayerPrefs.GetInt ("globalCoinsInsg", 0) + MainScript.coinsEarned + MainScript.mission1 + MainScript.mission2 + MainScript.mission3 +MainScript.mission4);
		SecurePlayerPrefs.Save ();
		newLevel = false;
        aud = gameObject.GetComponent<AudioSource>();
        aud.clip = audio;
        publicCoins = MainScript.globalCoins;
		// The reward texts and the proceed button start hidden and are shown stage by stage by the
		// coroutines.
		proceed.gameObject.SetActive(false);
		m0.gameObject.SetActive (false);
        m1.gameObject.SetActive (false);
        m2.gameObject.SetActive (false);
        m3.gameObject.SetActive (false);
        m4.gameObject.SetActive (false);
        selectedLevel = SecurePlayerPrefs.GetInt ("levelSel", 0);
        co1=showGoals();
        // Completion needs all four goals equal to 1; the four-stars flag also needs every mission
        // reward to be nonzero.
        if (MainScript.goals [0] == 1 && MainScript.goals [1] == 1 && MainScript.goals [2] == 1 && MainScript.goals [3] == 1) {
			if (MainScript.mission1 != 0 && MainScript.mission2 != 0 && MainScript.mission3 != 0 && MainScript.mission4 != 0) {
				SecurePlayerPrefs.SetInt ("global4StarsinOne", 1);
			}
			// Unlocks the level after levelSel only if gVersus has an entry for it that is not
			// already 1; for levelSel 2 with 10 entries, index 3 is checked and written.
			if (MainScript.gVersus.Length > SecurePlayerPrefs.GetInt ("levelSel", 0) + 1) {
				if (MainScript.gVersus [SecurePlayerPrefs.GetInt ("levelSel", 0) + 1] != 1) {
					newLevel = true;
					MainScript.writeLevels (SecurePlayerPrefs.GetInt ("levelSel", 0) + 1, 0);
				}
			}
        }
    }
    void Update()
    {
        // Refreshing the texts every frame is what makes the decrements done by counting show up
        // live.
        m0.text = MainScript.coinsEarned.ToString();
        m1.text = MainScript.mission1.ToString();
		m2.text = MainScript.mission2.ToString();
		m3.text = MainScript.mission3.ToString();
		m4.text = MainScript.mission4.ToString();
        coinsText.text = MainScript.globalCoins.ToString();
        // A new showGoals instance is started by name every frame; the goalStep checks let a stage
        // act only while its step is current.
        StartCoroutine("showGoals");
        if (goalStep == 6)
        {
            // Stopping by name ends every running showGoals instance, and from here on each frame
            // starts another counting instance.
            StopCoroutine("showGoals");
            StartCoroutine("counting");
        }
        
        // Once the proceed button is up, every running counting instance is stopped.
        if (pos == 7)
        {
            StopCoroutine("counting");
        }
    }
    IEnumerator showGoals()
    {
        // Each instance waits one second before acting, so the first reveal comes a second after
        // the screen opens.
        yield return new WaitForSeconds(1);
        if (goalStep == 1)
        {
            timelength = 0f;
            // The icon shows when its goal was reached or its reward is nonzero, but the reward
            // text only for a nonzero reward, so a reached goal with no reward shows the icon
            // alone.
            if (MainScript.goals[0] != 0 || MainScript.mission1 != 0)
            {
                timelength = 0.35f;
				i1.gameObject.SetActive(true);
				if (MainScript.mission1 != 0) {
					m1.gameObject.SetActive (true);
				}
                aud.Play();
                goalStep = 2;
            }
            else
            {
                goalStep = 2;
            }

        }
        // timelength is shared by all running instances, so this wait uses whatever value the
        // latest stage set.
        yield return new WaitForSeconds(timelength);
        if (goalStep == 2)
        {
            timelength = 0f;
            if (MainScript.goals[1] != 0 || MainScript.mission2 != 0)
            {
                timelength = 0.35f;
				if (MainScript.mission2 != 0) {
					m2.gameObject.SetActive (true);
				}
				i2.gameObject.SetActive(true);
                aud.Play();
                goalStep = 3;
            }
            else
            {
                goalStep = 3;
            }
        }
        yield return new WaitForSeconds(timelength);
        if (goalStep == 3)
        {
            timelength = 0f;
            if (MainScript.goals[2] != 0 || MainScript.mission3 != 0)
            {
                timelength = 0.35f;
				i3.gameObject.SetActive(true);
				if (MainScript.mission3 != 0) {
					m3.gameObject.SetActive (true);
				}
                aud.Play();
                goalStep = 4;
            }
            else
            {
                goalStep = 4;
            }
           
        }
        yield return new WaitForSeconds(timelength);
        if (goalStep == 4)
        {
            timelength = 0f;
            if (MainScript.goals[3] != 0 || MainScript.mission4 != 0)
            {
                timelength = 0.35f;
				i4.gameObject.SetActive(true);
				if (MainScript.mission4 != 0) {
					m4.gameObject.SetActive (true);
				}
                aud.Play();
                goalStep = 5;
            }
            else
            {
                goalStep = 5;
            }
            
        }
        yield return new WaitForSeconds(timelength);
        if(goalStep==5)
        {
            timelength = 0f;
            // The earned-coins text is revealed last and only when coins were earned; either way
            // goalStep becomes 6 and counting begins.
            if(MainScript.coinsEarned>0)
            {
                timelength = 0.35f;
                m0.gameObject.SetActive(true);
                aud.Play();
                goalStep =6;
            }
            else
            {
                goalStep = 6;
            }
        }
        
    }
    IEnumerator counting()
    {
        // Each instance moves at most one coin per stage and then ends, so the counting speed
        // comes from Update starting a new instance every frame.
        yield return new WaitForSeconds(0.5f);
        // The pos checks run one after another, so a single run can pass into the next stage as
        // soon as a counter reaches zero.
        if (pos == 0)
        {
            if(MainScript.coinsEarned>0)
            {
                MainScript.coinsEarned--;
                münze.Play();
                MainScript.globalCoins++;
                yield return new WaitForSeconds(0.0001f);
            }
            // After the last earned coin, a half-second pause comes before the missions are
            // counted.
            if(MainScript.coinsEarned==0)
            {
                yield return new WaitForSeconds(0.5f);
                pos = 1;
            }
        }
        if(pos==1)
        {
            m1.text = MainScript.mission1.ToString();
            if (MainScript.mission1 > 0)
            {
                m1.enabled = true;
                // The icon's roto animation runs while its reward is being moved and is switched
                // off once the reward reaches zero.
                i1.GetComponent<Animator>().SetBool("roto", true);
                MainScript.mission1--;
                münze.Play();
                MainScript.globalCoins++;
                yield return new WaitForSeconds(0.001f);
            }
			if(MainScript.mission1==0)
            {
                
                i1.GetComponent<Animator>().SetBool("roto", false);
                // The mission text is hidden once its whole reward has been moved into the coin
                // total.
                m1.enabled = false;
                yield return new WaitForSeconds(0.5f);
                pos = 2;
            }
        }
        if(pos==2)
        {
            if (MainScript.mission2 > 0)
            {
                m2.enabled = true;
                i2.GetComponent<Animator>().SetBool("roto", true);
                MainScript.mission2--;
                münze.Play();
                MainScript.globalCoins++;
                yield return new WaitForSeconds(0.001f);
            }
			if(MainScript.mission2==0)
            {
                
                i2.GetComponent<Animator>().SetBool("roto", false);
                m2.enabled = false;
                yield return new WaitForSeconds(0.5f);
                pos = 3;
            }
        }
        if(pos==3)
        {
            if (MainScript.mission3 > 0)
            {
                m3.enabled = true;
                i3.GetComponent<Animator>().SetBool("roto", true);
                MainScript.mission3--;
                münze.Play();
                MainScript.globalCoins++;
                yield return new WaitForSeconds(0.001f);
            }
			if(MainScript.mission3==0)
            {
                
                i3.GetComponent<Animator>().SetBool("roto", false);
                m3.enabled = false;
                yield return new WaitForSeconds(0.5f);
                pos = 4;
            }
        }
        if(pos==4)
        {
            if (MainScript.mission4 > 0)
            {
                m4.enabled = true;
                i4.GetComponent<Animator>().SetBool("roto", true);
                MainScript.mission4--;
                münze.Play();
                MainScript.globalCoins++;
                yield return new WaitForSeconds(0.001f);
            }
			if(MainScript.mission4==0)
            {
                
                i4.GetComponent<Animator>().SetBool("roto", false);
                m4.enabled = false;
                yield return new WaitForSeconds(0.5f);
                pos = 5;
            }
        }
		// The new-world notice appears only when Start unlocked a new level; otherwise this stage
		// passes straight to 6.
		if (pos == 5) {
			if (newLevel) {
				newWorld.SetActive (true);
				pos = 6;
				newWorldSnd.Play ();
			} else {
				pos = 6;
			}

		}
		// Showing proceed and setting pos to 7 ends the sequence; Update then stops counting.
		if (pos == 6) {
			proceed.gameObject.SetActive (true);
			pos = 7;
		}
    }
}
