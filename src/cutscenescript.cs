/*
 * Plays a timed cutscene as a coroutine started from Start. It finds three Animators by tag, then
 * at fixed waits swaps their controllers and shows the text captions one by one. It then flashes
 * fade_img, swaps scene1 for scene2 and loads Scene1. Skip_buton goes straight to that same load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cutscenescript : MonoBehaviour
{

    Animator anim1;
    Animator anim2;
    Animator anim3;


    public RuntimeAnimatorController siting_anim_girl;
    public RuntimeAnimatorController boy1_anim;
    public RuntimeAnimatorController boy2_anim;
    public RuntimeAnimatorController laughing;
    public RuntimeAnimatorController thumup;
    public RuntimeAnimatorController victory;

    public GameObject text_box;

    public GameObject fade_img;
    public GameObject scene2;
    public GameObject scene1;

    /// <summary>
    /// Captions are shown one at a time from index 0 to 8, so nine are needed.
    /// </summary>
    public GameObject[] text;

    public GameObject loading;

    IEnumerator Start()
    {
        // WaitForSeconds runs on scaled time, so a timeScale of 0 carried over from an earlier
        // scene would stop the sequence.
        Time.timeScale = 1;
        AudioListener.volume = 1;

        // Objects tagged g_tag, boy1 and boy2 must exist in the scene, because
        // FindGameObjectWithTag returns null when none is found.
        anim1 = GameObject.FindGameObjectWithTag("g_tag").GetComponent<Animator>();
        anim2 = GameObject.FindGameObjectWithTag("boy1").GetComponent<Animator>();
        anim3 = GameObject.FindGameObjectWithTag("boy2").GetComponent<Animator>();

        text_box.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        text[0].SetActive(true);
        yield return new WaitForSeconds(1.2f);

        anim1.runtimeAnimatorController = siting_anim_girl;
        yield return new WaitForSeconds(1f);
        text[0].SetActive(false);
        text[1].SetActive(true);


        anim2.runtimeAnimatorController = boy1_anim;
        yield return new WaitForSeconds(2.5f);
        text[1].SetActive(false);
        text[2].SetActive(true);

        anim2.runtimeAnimatorController = siting_anim_girl;
        anim3.runtimeAnimatorController = boy1_anim;
        yield return new WaitForSeconds(2f);
        text[2].SetActive(false);
        text[3].SetActive(true);

        anim3.runtimeAnimatorController = siting_anim_girl;
        anim2.runtimeAnimatorController = boy2_anim;
        yield return new WaitForSeconds(2f);
        text[3].SetActive(false);
        text[4].SetActive(true);

        anim2.runtimeAnimatorController = siting_anim_girl;
        anim3.runtimeAnimatorController = boy1_anim;
        yield return new WaitForSeconds(2f);
        text[4].SetActive(false);
        text[5].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        text[5].SetActive(false);
        text[6].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        text[6].SetActive(false);
        text[7].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        text[7].SetActive(false);
        text[8].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        text[8].SetActive(false);

        anim1.runtimeAnimatorController = laughing;
        anim2.runtimeAnimatorController = thumup;
        anim3.runtimeAnimatorController = victory;
        yield return new WaitForSeconds(2f);

        // Makes the image fully opaque white for 2 seconds, then fully transparent, with no fade
        // in between.
        fade_img.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        yield return new WaitForSeconds(2f);

        fade_img.GetComponent<Image>().color = new Color(1, 1, 1, 0f);
        yield return new WaitForSeconds(1f);
        text_box.SetActive(false);
        scene1.SetActive(false);
        scene2.SetActive(true);
        yield return new WaitForSeconds(3f);
		// The waits before this point add up to 24.9 seconds: 0.2+1.2+1+2.5+2+2+2, four waits of
		// 1.5, then 2+2+1+3.
		loading.SetActive(true);
        Application.LoadLevel("Scene1");
    }

    void Update()
    {
    }

    public void Skip_buton()
    {
		
		loading.SetActive(true);
        
        Application.LoadLevel("Scene1");
    }
}
