/*
 * Handles the player car's pickups, crashes and finish line, and runs a timed nitro boost. A
 * trigger with a nitro pickup sets nosspeed and shows the boost visuals. Update then calls the car
 * controller's NOS_func each frame and drains the nitro bar until it empties, which ends the
 * boost. Crashing into a failure object calls the UI manager's failure screen. Reaching the stage
 * trigger plays effects, then shows the reward and the completion panel.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class ColliderScript : MonoBehaviour
{
    public RCC_CarControllerV3 carcontrolerscript;
    public GameObject rccNOS;
    public bool nosspeed;
    public Image nitro_bar;
    public GameObject nitro_img;
    public float waitTime = 0.3f;
    // Start is called before the first frame update
    void Start()
    {
        nosspeed = false;
        // rccNOS must be assigned in the inspector, because Update uses this controller whenever
        // nosspeed is set.
        carcontrolerscript = rccNOS.GetComponent<RCC_CarControllerV3>();
    }

    // Update is called once per frame
    void Update()
    {
        if (nosspeed)
        {
            carcontrolerscript.NOS_func();
            // The bar loses 0.8 per second, so a full bar of 1 lasts 1.25 seconds.
            nitro_bar.fillAmount -= 0.8f * Time.deltaTime;
            if (nitro_bar.fillAmount <= 0)
            {
                GameConstant.speed_bool = true;

                GameObject.FindGameObjectWithTag("car_tag").transform.GetChild(0).gameObject
                    .SetActive(false);
                nitro_img.SetActive(false);
                nosspeed = false;
                // The bar is refilled here so the next nitro pickup starts a full 1.25-second
                // boost.
                nitro_bar.fillAmount = 1;
            }
        }
    }

    /// <summary>
    /// Unity runs this as a coroutine, so the 0.5-second wait delays the failure screen without
    /// blocking the frame.
    /// </summary>
    IEnumerator OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "failed_tag")
        {
            Debug.Log("levelfailed");

            yield return new WaitForSeconds(0.5f);
            GameObject.Find("UIScript").GetComponent<UiManager>().level_failed();
        }

    }
    
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ring_tag")
        {
            GameObject.Find("coin1").GetComponent<AudioSource>().Play();

            // The ring is removed and counted only after this 0.1-second delay.
            yield return new WaitForSeconds(0.1f);
            Destroy(other.gameObject);
            GameConstant.ring_count += 1;
        }
        if (other.gameObject.tag == "nitro_tag")
        {
            Debug.Log("nitrooo");
            nosspeed = true;

            GameObject.Find("coin2").GetComponent<AudioSource>().Play();
            GameObject.FindGameObjectWithTag("car_tag").transform.GetChild(0).gameObject
                .SetActive(true);
            Destroy(other.gameObject);
            nitro_func();
        }
        if (other.gameObject.tag == "stage_tag")
        {
            StartCoroutine("level_complete_func");
        }
    }
    void nitro_func()
    {
        nitro_img.SetActive(true);
    }
    IEnumerator level_complete_func()
    {
     GameObject.FindGameObjectWithTag("cmplt_prt").GetComponent<ParticleSystem>().Play();
     GameObject.Find("fireworks").GetComponent<AudioSource>().Play();
        
     yield return new WaitForSeconds(0.5f);
     // level_slct counts from 1, so level 1 reads total_cash[0].
     GameObject.Find("UIScript").GetComponent<UiManager>().rewardtxt.text =
         GameConstant.total_cash[GameConstant.level_slct - 1].ToString();  
     yield return new WaitForSeconds(2.0f);
     GameObject.Find("UIScript").GetComponent<UiManager>().complete_panel();

    }

}
