/*
 * Shows one of six menu objects at a time, chosen by an integer state from -1 to 4 that maps in
 * order to m00, m0, m1, m2, m3 and main. Other scripts call setGamestate, which starts a coroutine
 * that waits 0.2 s, stores the state and then calls checkGamestate to switch the objects. Start
 * only sets the state to 3 and touches no object, so the scene's own active flags stay until the
 * first setGamestate call completes.
 */
using System.Collections;

using System.Collections.Generic;
using UnityEngine;



public class menuHandler : MonoBehaviour
{
    // local variable to check states

    private int gamestate;
    public GameObject m00;
    public GameObject m0;
    public GameObject m1;
    public GameObject m2;
    public GameObject m3;
    public GameObject main;

    // Use this for initialization
    void Start()
    {
        gamestate = 3;

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Every setGamestate call runs its own copy of this coroutine, so two calls within 0.2 s both
    /// apply, in the order they were made, and the later state stays shown.
    /// </summary>
    IEnumerator applyGamestate(int gs)
    {
        yield return new WaitForSeconds(0.2f);
        gamestate = gs;
        checkGamestate();
    }
    // function to set gamestate from other scripts
    public void setGamestate(int gs)
    {
        StartCoroutine(applyGamestate(gs));
    }

    // function to chek gamestate and act according to gamestate variable
    private void checkGamestate()
    {
        // A state outside -1 to 4 matches no branch and leaves all six objects as they were.
        if (gamestate == -1)
        {
            m00.SetActive(true);
            m0.SetActive(false);
            m1.SetActive(false);
            m2.SetActive(false);
            m3.SetActive(false);
            main.SetActive(false);
        }
        if (gamestate == 0)
        {
            m00.SetActive(false);
            m0.SetActive(true);
            m1.SetActive(false);
            m2.SetActive(false);
            m3.SetActive(false);
            main.SetActive(false);
        }
        if (gamestate == 1)
        {
            m00.SetActive(false);
            m0.SetActive(false);
            m1.SetActive(true);
            m2.SetActive(false);
            m3.SetActive(false);
            main.SetActive(false);
        }
        if (gamestate == 2)
        {
            m00.SetActive(false);
            m0.SetActive(false);
            m1.SetActive(false);
            m2.SetActive(true);
            m3.SetActive(false);
            main.SetActive(false);
        }
        if (gamestate == 3)
        {
            m00.SetActive(false);
            m0.SetActive(false);
            m1.SetActive(false);
            m2.SetActive(false);
            m3.SetActive(true);
            main.SetActive(false);
        }
        if (gamestate == 4)
        {
            m00.SetActive(false);
            m0.SetActive(false);
            m1.SetActive(false);
            m2.SetActive(false);
            m3.SetActive(false);
            main.SetActive(true);
        }
    }
}
