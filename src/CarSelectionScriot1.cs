/*
 * Runs a car-selection screen. GameConstant.car_slct holds the index of the shown car, and the
 * next and back buttons move it between 0 and 3, showing only that car and its colour button and
 * saving the index under the PlayerPrefs key "cars". A car n counts as owned when PlayerPrefs
 * "cars"+n equals 1, and the balance is kept under "CheckPoint". checkUnlocked reads these keys to
 * show either the play button or the buy button with the price. buyCar either spends the balance
 * or locks navigation until cross_buton unlocks it, and the colour buttons pause time while a
 * colour panel is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class CarSelectionScriot1 : MonoBehaviour
{
    /// <summary>
    /// Indexed by car_slct; next and back touch indices 0 to 3, so this array and color_btn need at
    /// least four entries.
    /// </summary>
    public GameObject[] cars;
    public GameObject[] coin_bar;
    public GameObject[] color_btn;
    /// <summary>
    /// Indices 0 to 3 match button arguments 1 to 4 in color_ok_buton and color_change_btn.
    /// </summary>
    public GameObject[] clr_pkr;
    public GameObject[] color_panel;
    public GameObject car_panel;
    public GameObject buyBTN;
    public GameObject buyDialuge;
    public GameObject PlayButton;
    public GameObject cash_panel;
    public Text scoretext;
    public Text lock_txt;
    public int unlock_int;
    public GameObject loading;
    public GameObject cars_obj;
    /// <summary>
    /// Prices kept as text: entry n is shown in lock_txt for car n and read with int.Parse in
    /// buyCar, which throws if the entry is not numeric.
    /// </summary>
    public string[] costofcars;


    // Use this for initialization
    void Start()
    {
        // Each load starts on car 0, and normal time is restored in case a colour panel left
        // Time.timeScale at 0.
        GameConstant.car_slct = 0;
        scoretext.text = "";
        Time.timeScale = 1;
        cars_obj.SetActive(true);



        // Car 0 is marked owned so that the first car never needs to be bought.
        PlayerPrefs.SetInt("cars", 0);

        PlayerPrefs.SetInt("cars0", 1);



        // CheckPoint is the balance shown in scoretext and charged in buyCar.
        int score = PlayerPrefs.GetInt("CheckPoint");

        scoretext.text = "" + score;
        checkUnlocked();
        cash_panel.SetActive(false);

        PlayerPrefs.SetInt("cars0", 1);

    }

    void Update()
    {
    }

    

    /// <summary>
    /// Pressing right re-enables left. At index 3 the press only disables right and does not step.
    /// Example: from 2, car_slct becomes 3, cars[3] and color_btn[3] are shown and the others are
    /// hidden.
    /// </summary>
    public void next_buton()
    {
        GameObject.Find("left").GetComponent<Button>().interactable = true;
        if (GameConstant.car_slct < 3)
        {
            GameConstant.car_slct++;
            for (int i = 0; i <= 3; i++)
            {
                if (i != GameConstant.car_slct)
                {
                    cars[i].SetActive(false);
                    color_btn[i].SetActive(false);

                }
                else
                {
                    cars[i].SetActive(true);
                    color_btn[i].SetActive(true);
                    PlayerPrefs.SetInt("cars", i);


                }
            }
            checkUnlocked();
        }
        else
        {
            GameObject.Find("right").GetComponent<Button>().interactable = false;
        }
    }


    /// <summary>
    /// Mirrors next_buton: at index 0 the press only disables left.
    /// </summary>
    public void back_button()
    {
        GameObject.Find("right").GetComponent<Button>().interactable = true;
        if (GameConstant.car_slct > 0)
        {
            GameConstant.car_slct--;
            for (int i = 0; i <= 3; i++)
            {
                if (i != GameConstant.car_slct)
                {
                    cars[i].SetActive(false);
                    color_btn[i].SetActive(false);
                }
                else
                {
                    cars[i].SetActive(true);
                    color_btn[i].SetActive(true);
                    PlayerPrefs.SetInt("cars", i);

                }
            }
            checkUnlocked();
        }
        else
        {
            GameObject.Find("left").GetComponent<Button>().interactable = false;
        }
    }


    /// <summary>
    /// Hides the car models and shows the loading object before LevelSelection is loaded by name.
    /// </summary>
    public void play_buton()
    {
       
        cars_obj.SetActive(false);               
        loading.SetActive(true);
        Application.LoadLevel("LevelSelection");

    }

    /// <summary>
    /// Reverses the lockout that buyCar applies when the balance is too low.
    /// </summary>
    public void cross_buton()
    {
        cash_panel.SetActive(false);
        car_panel.SetActive(true);
        GameObject.Find("Unlock").GetComponent<Button>().interactable = true;
        GameObject.Find("left").GetComponent<Button>().interactable = true;
        GameObject.Find("right").GetComponent<Button>().interactable = true;
        GameObject.Find("back").GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Runs the VideoAds rotation before returning to MainPage.
    /// </summary>
    public void scene_back_btn()
    {
        AdManager.VideoAds();
        cars_obj.SetActive(false);               
        loading.SetActive(true);
        Application.LoadLevel("MainPage");
    }
    /// <summary>
    /// A key that is missing reads as 0, so every car except car 0 counts as locked until it is
    /// bought.
    /// </summary>
    public void checkUnlocked()
    {

        int CarState = PlayerPrefs.GetInt("cars" + GameConstant.car_slct);
        Debug.Log(CarState);
        if (CarState == 1)
        {
            buyBTN.SetActive(false);
            buyDialuge.SetActive(false);
            PlayButton.SetActive(true);
        }
        else
        {

            lock_txt.text = costofcars[GameConstant.car_slct];
            buyBTN.SetActive(true);
            buyDialuge.SetActive(true);
            PlayButton.SetActive(false);
        }
    }
    /// <summary>
    /// Example: balance 500 and price 300 make the second branch store 200 and mark the car owned;
    /// balance 200 and price 300 run only the first branch.
    /// </summary>
    public void buyCar()
    {
        int score = PlayerPrefs.GetInt("CheckPoint");
        int carCost = int.Parse(costofcars[GameConstant.car_slct]);

        if (score < carCost)
        {
            car_panel.SetActive(false);
            cash_panel.SetActive(true);
            GameObject.Find("Unlock").GetComponent<Button>().interactable = false;
            GameObject.Find("left").GetComponent<Button>().interactable = false;
            GameObject.Find("right").GetComponent<Button>().interactable = false;
            GameObject.Find("back").GetComponent<Button>().interactable = false;
        }
        if (score >= carCost)
        {
            score = score - carCost;
            PlayerPrefs.SetInt("CheckPoint", score);
            PlayerPrefs.SetInt("cars" + GameConstant.car_slct, 1);
            
            scoretext.text = "" + score;
            checkUnlocked();
        }
    }



    /// <summary>
    /// Arguments 1 to 4 close colour panel 0 to 3 and show its picker; every call restores the car
    /// panel and normal time.
    /// </summary>
    public void color_ok_buton(int clr_bt)
    {
        car_panel.SetActive(true);
        Time.timeScale = 1;
        if (clr_bt == 1)
        {
            Debug.Log("I'm here");
            clr_pkr[0].SetActive(true);
            color_panel[0].SetActive(false);

        }
        if (clr_bt == 2)
        {
            clr_pkr[1].SetActive(true);
            color_panel[1].SetActive(false);
        }

        if (clr_bt == 3)
        {
            clr_pkr[2].SetActive(true);
            color_panel[2].SetActive(false);
        }
        if (clr_bt == 4)
        {
            clr_pkr[3].SetActive(true);
            color_panel[3].SetActive(false);
        }
    }
    /// <summary>
    /// Hides the car panel, opens colour panel clr_chng-1 and freezes time until color_ok_buton
    /// restores it; values outside 1 to 4 do nothing.
    /// </summary>
    public void color_change_btn(int clr_chng)
    {
        if (clr_chng == 1)
        {
            car_panel.SetActive(false);

            color_panel[0].SetActive(true);
            Time.timeScale = 0;
        }
        if (clr_chng == 2)
        {
            car_panel.SetActive(false);
            color_panel[1].SetActive(true);
            Time.timeScale = 0;
        }

        if (clr_chng == 3)
        {
            car_panel.SetActive(false);
            color_panel[2].SetActive(true);
            Time.timeScale = 0;
        }
        if (clr_chng == 4)
        {
            car_panel.SetActive(false);
            color_panel[3].SetActive(true);
            Time.timeScale = 0;
        }

    }
}
