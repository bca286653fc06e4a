/*
 * Runs the race camera cam1 and two intro cameras. Start finds the player body by name, records
 * depth targets and applies the stored antialiasing and bloom choices to all three cameras, which
 * must each carry both effects. Once MainScript.gamestate is 1, Update starts countdown and
 * cutCameras together once; cutCameras shows cam2, then cam3, then hands over to cam1 and sends
 * startGame to target and any of P1–P3 that are set. While cam1 is active it follows target, or a
 * lost player chosen through lookAtMe, and in gamestate 4 it drifts toward a final framing turned
 * to vecEnd.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using SecPlayerPrefs;

public class CamFollow : MonoBehaviour
{
    public GameObject target;
    /// <summary>
    /// X offset ahead of the target that cam1 aims for; verticalDiff is the matching Y offset.
    /// </summary>
    public float horzizontalDiff;
    public float verticalDiff;
    public float smoothinessH;
    public float smoothinessV;

    /// <summary>
    /// Keeps the two intro coroutines from being started again on later frames of gamestate 1.
    /// </summary>
    private bool coroutinestarted;

    public float zspeed;

    private Camera cam1;
    public Camera cam2;
    public Camera cam3;

    public Transform vecEnd;
    public Quaternion vecNormal;
    private Rigidbody2D rb;
    private float diff;
    /// <summary>
    /// Set in Start: with a starting z of -10, finalposZ is -13 and placePosZ starts at -7, but
    /// Update overwrites placePosZ with one of the first two while following.
    /// </summary>
    private float startposZ;
    private float finalposZ;


    private float placePosZ;


    public AudioSource startgoal;

    public GameObject P1;
    public GameObject P2;
    public GameObject P3;

    /// <summary>
    /// True only in the 1.3 s after cam1 takes over; it selects the slower depth blend and skips
    /// the rotation reset.
    /// </summary>
    private bool lastscene;
    public GameObject allLights;
    public GameObject l1;
    public GameObject l2;
    public GameObject l3;

    /// <summary>
    /// Depth blend rate for cam1; countdown raises it from this near-still value.
    /// </summary>
    private float smoothinessZ = 0.007f;

    public bool lookAtLostPlayer;
    private Transform lostPlayer;

    private bool switchToCar;

    private int gamestate;



    // Use this for initialization
    void Start()
    {

        gamestate = MainScript.gamestate;

        // rb is assigned only in this branch and Update reads it while following, so target must
        // be set in the inspector.
        if (target != null)
        {
            target = GameObject.Find("body_" + MainScript.actualVehicle);
            rb = target.GetComponent<Rigidbody2D>();
        }

        startposZ = transform.position.z;
        finalposZ = startposZ - 3f;
        placePosZ = startposZ + 3f;
        cam1 = this.transform.GetComponent<Camera>();
        // The rotation cam1 returns to during normal following.
        vecNormal = transform.rotation;

        if (SecurePlayerPrefs.GetInt("Antialiasing", 0) == 1)
        {
            cam1.GetComponent<Antialiasing>().enabled = true;
            cam2.GetComponent<Antialiasing>().enabled = true;
            cam3.GetComponent<Antialiasing>().enabled = true;
        }
        if (SecurePlayerPrefs.GetInt("Antialiasing", 0) == 0)
        {
            cam1.GetComponent<Antialiasing>().enabled = false;
            cam2.GetComponent<Antialiasing>().enabled = false;
            cam3.GetComponent<Antialiasing>().enabled = false;
        }

        // Bloom is read from plain PlayerPrefs, unlike antialiasing above.
        if (PlayerPrefs.GetInt("bloom", 0) == 1)
        {
            cam1.GetComponent<BloomOptimized>().enabled = true;
            cam2.GetComponent<BloomOptimized>().enabled = true;
            cam3.GetComponent<BloomOptimized>().enabled = true;
        }
        if (PlayerPrefs.GetInt("bloom", 0) == 0)
        {
            cam1.GetComponent<BloomOptimized>().enabled = false;
            cam2.GetComponent<BloomOptimized>().enabled = false;
            cam3.GetComponent<BloomOptimized>().enabled = false;
        }
    }


    /// <summary>
    /// Timeline from its start: cam2 shows until 1.4 s, cam3 until 3.2 s, then cam1 with lastscene
    /// true until 4.5 s, when startGame is sent.
    /// </summary>
    IEnumerator cutCameras()
    {
        // cam2's higher depth draws it over cam3 if both are ever enabled at once.
        cam2.depth = 4;
        cam3.depth = 3;
        cam3.enabled = false;
        cam2.enabled = true;
        cam1.enabled = false;

        yield return new WaitForSeconds(1.4f);

        cam3.enabled = true;
        cam2.enabled = false;

        yield return new WaitForSeconds(1.8f);

        cam3.enabled = false;
        cam2.enabled = false;
        cam1.enabled = true;
        lastscene = true;



        yield return new WaitForSeconds(1.3f);

        lastscene = false;

        // target is required here; P1–P3 are optional and skipped when null.
        target.SendMessage("startGame");

        if (P1 != null)
        {
            P1.SendMessage("startGame");
        }

        if (P2 != null)
        {
            P2.SendMessage("startGame");
        }

        if (P3 != null)
        {
            P3.SendMessage("startGame");
        }
    }

    /// <summary>
    /// l1 lights at 0.4 s, l2 at 2.2 s, and l3 with full pitch at 4.4 s. The lights animate off at
    /// 5.6 s and are hidden at 6.6 s. This runs alongside cutCameras, which sends startGame at
    /// 4.5 s.
    /// </summary>
    IEnumerator countdown()
    {

        l1.SetActive(false);
        l2.SetActive(false);
        l3.SetActive(false);

        yield return new WaitForSeconds(0.4f);
        startgoal.pitch = 0.6f;
        startgoal.Play();
        l1.SetActive(true);
        l2.SetActive(false);
        yield return new WaitForSeconds(1.8f);
        startgoal.pitch = 0.6f;
        startgoal.Play();
        l2.SetActive(true);
        // From here cam1's depth can move far faster than the 0.007 it starts with; it eases to 1
        // at about 4.6 s.
        smoothinessZ = 2f;
        yield return new WaitForSeconds(2.2f);
        l1.SetActive(false);
        l2.SetActive(false);
        l3.SetActive(true);
        startgoal.pitch = 1f;
        startgoal.Play();
        yield return new WaitForSeconds(0.2f);
        smoothinessZ = 1f;
        yield return new WaitForSeconds(1f);
        allLights.GetComponent<Animator>().SetBool("off", true);
        yield return new WaitForSeconds(1f);
        allLights.SetActive(false);
    }

    void Update()
    {

        gamestate = MainScript.gamestate;

        if (gamestate == 1)
        {

            // The flag makes this block run on the first frame of gamestate 1 only.
            if (!coroutinestarted)
            {
                coroutinestarted = true;
                StartCoroutine(countdown());
                StartCoroutine(cutCameras());
            }

            if (cam2.enabled)
            {
                // The goal is recomputed from the current x, so cam2 moves at a steady 6 × 2 = 12
                // units per second; at 60 fps that is 0.2 units per frame.
                cam2.transform.position = Vector3.Lerp(cam2.transform.position, new Vector3(cam2.transform.position.x + 6, cam2.transform.position.y, cam2.transform.position.z), 2f * Time.deltaTime);
            }

            if (cam3.enabled)
            {
                // Orbits P2 by 33 degrees per second about the world vertical axis; P2 must be
                // set.
                cam3.transform.RotateAround(P2.transform.position, Vector3.up, -33f * Time.deltaTime);

            }

            if (cam1.enabled)
            {
                if (!lookAtLostPlayer)
                {

                    // Above 9 units per second along x the camera pulls back to finalposZ;
                    // otherwise it returns to startposZ.
                    if (rb.velocity.x > 9)
                    {
                        placePosZ = finalposZ;
                    }
                    else
                    {
                        placePosZ = startposZ;
                    }

                    if (lastscene)
                    {
                        // Each axis is blended on its own: x from the first Lerp, y from the
                        // second, z from the third. With smoothinessH of 5 at 60 fps, about 8% of
                        // the x gap closes each frame.
                        transform.position = new Vector3(Vector2.Lerp(transform.position, new Vector2(target.transform.position.x + horzizontalDiff, target.transform.position.y), smoothinessH * Time.deltaTime).x, Vector2.Lerp(transform.position, new Vector2(target.transform.position.x, target.transform.position.y + verticalDiff), smoothinessV * Time.deltaTime).y, Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, placePosZ), smoothinessZ * Time.deltaTime).z);
                    }
                    else
                    {
                        // Outside the handover window the depth blends at twice the rate and the
                        // rotation settles back to vecNormal.
                        transform.position = new Vector3(Vector2.Lerp(transform.position, new Vector2(target.transform.position.x + horzizontalDiff, target.transform.position.y), smoothinessH * Time.deltaTime).x, Vector2.Lerp(transform.position, new Vector2(target.transform.position.x, target.transform.position.y + verticalDiff), smoothinessV * Time.deltaTime).y, Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, placePosZ), 2.0f * smoothinessZ * Time.deltaTime).z);
                        transform.rotation = Quaternion.Lerp(transform.rotation, vecNormal, 8f * Time.deltaTime);
                    }
                }

                if (lookAtLostPlayer)
                {
                    // Frames the lost player 3 units ahead and 1 unit lower than the usual offset,
                    // backs off to startposZ + 5, and turns toward vecEnd.
                    transform.position = new Vector3(Vector2.Lerp(transform.position, new Vector2(lostPlayer.transform.position.x + 3f, lostPlayer.transform.position.y), smoothinessH * Time.deltaTime).x, Vector2.Lerp(transform.position, new Vector2(lostPlayer.transform.position.x, lostPlayer.transform.position.y + verticalDiff - 1), smoothinessV * Time.deltaTime).y, Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, startposZ + 5), smoothinessZ * zspeed * Time.deltaTime).z);
                    transform.rotation = Quaternion.Lerp(transform.rotation, vecEnd.rotation, 2.5f * Time.deltaTime);
                }
            }


        }

        if (gamestate == 4)
        {
            // Only x of the first Lerp, y of the second and z of the third are used, so the other
            // components of those goals have no effect; depth heads for placePosZ + 14.
            transform.position = new Vector3(Vector2.Lerp(transform.position, new Vector2(target.transform.position.x + horzizontalDiff + 1.8f, target.transform.position.x), smoothinessH * Time.deltaTime).x, Vector2.Lerp(transform.position, new Vector2(target.transform.position.y, target.transform.position.y + verticalDiff - 3f), smoothinessV * Time.deltaTime).y, Vector3.Lerp(transform.position, new Vector3(transform.position.z, transform.position.y, placePosZ + 14f), 0.7f * Time.deltaTime).z);
            transform.rotation = Quaternion.Lerp(transform.rotation, vecEnd.rotation, 1.8f * Time.deltaTime);
        }

    }

    /// <summary>
    /// Acts only when info[0] is "carPlayer": "true" in info[1] starts following the GameObject
    /// with that name, "false" returns to the normal target.
    /// </summary>
    public void lookAtMe(object[] info)
    {
        if (info[0] == "carPlayer")
        {
            if (info[1] == "true")
            {
                lookAtLostPlayer = true;
                lostPlayer = GameObject.Find(info[0].ToString()).transform;
            }
            if (info[1] == "false")
            {
                lookAtLostPlayer = false;
            }
        }
    }
}
