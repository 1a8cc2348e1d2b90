using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public Text rewardtxt;
    public GameObject levelfailed_panel;
    public GameObject levelcomplete_panel;

    public void level_failed()
    {
        levelfailed_panel.SetActive(true);
    }

    /// <summary>
    /// Adds the level's reward to the coins kept in "CheckPoint", which the car menu spends.
    /// </summary>
    public void complete_panel()
    {
        levelcomplete_panel.SetActive(true);
        int score = PlayerPrefs.GetInt("CheckPoint");
        PlayerPrefs.SetInt("CheckPoint", score + GameConstant.total_cash[GameConstant.level_slct - 1]);
    }
}
