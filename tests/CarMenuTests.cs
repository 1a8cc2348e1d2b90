/*
 * Drives the CarSelection scene with click commands. It checks which objects are active, the
 * buttons' interactable flags, and what is saved: coins under "CheckPoint", the shown car's index
 * under "cars", and ownership under "cars" plus the index. Saved values and the time scale are set
 * before the load, so the menu's opening reads them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarMenuTests : HostTest
{
    /// <summary>
    /// The four buttons that a failed purchase disables and cross_buton enables again.
    /// </summary>
    static readonly string[] navigation = { "Unlock", "left", "right", "back" };

    /// <summary>
    /// Works only on active objects. For an inactive one, Find gives null and this throws.
    /// </summary>
    static bool Interactable(string name) => Find(name).GetComponent<Button>().interactable;
    static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    [Fact]
    public void Opening_shows_the_saved_coins_and_car_0_owned()
    {
        PlayerPrefs.SetInt("CheckPoint", 700);
        // Frozen before the load, so the final assert shows that opening the menu sets the time
        // scale back to 1.
        Time.timeScale = 0;
        Run("load CarSelection");
        Assert.Equal("700", TextOf("scoretext"));
        Assert.True(Active("car0") && Active("PlayButton"));
        Assert.False(Active("Unlock") || Active("buyDialuge") || Active("cash_panel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Browsing_shows_one_car_at_a_time_and_a_locked_car_with_its_price()
    {
        Run("load CarSelection", "click CarSelection next_buton");
        // Where(Active) keeps only the active names of these five, so exactly car1 and color_btn1
        // must be shown.
        Assert.Equal(new[] { "car1", "color_btn1" }, new[] { "car0", "car1", "car2", "color_btn0", "color_btn1" }.Where(Active));
        Assert.Equal(1, PlayerPrefs.GetInt("cars"));
        // Car1's price from costofcars.
        Assert.Equal("300", TextOf("lock_txt"));
        Assert.True(Active("Unlock") && Active("buyDialuge"));
        Assert.False(Active("PlayButton"));
        Run("click CarSelection back_button");
        Assert.True(Active("car0") && Active("PlayButton"));
        Assert.False(Active("car1"));
        Assert.Equal(0, PlayerPrefs.GetInt("cars"));
    }

    [Fact]
    public void The_arrows_disable_at_either_end_and_each_press_re_enables_the_other()
    {
        // Already at car0, pressing back must leave the left arrow disabled.
        Run("load CarSelection", "click CarSelection back_button");
        Assert.False(Interactable("left"));
        // Three presses go from car0 to car3.
        Run("click CarSelection next_buton", "click CarSelection next_buton", "click CarSelection next_buton");
        Assert.True(Active("car3") && Interactable("left") && Interactable("right"));
        Run("click CarSelection next_buton");
        Assert.True(Active("car3"));
        Assert.False(Interactable("right"));
        Run("click CarSelection back_button");
        Assert.True(Interactable("right"));
    }

    [Fact]
    public void Buying_with_enough_coins_takes_the_price_and_owns_the_car()
    {
        PlayerPrefs.SetInt("CheckPoint", 500);
        Run("load CarSelection", "click CarSelection next_buton", "click CarSelection buyCar");
        // 500 - 300 = 200 coins left after buying car1.
        Assert.Equal(200, PlayerPrefs.GetInt("CheckPoint"));
        Assert.Equal("200", TextOf("scoretext"));
        Assert.Equal(1, PlayerPrefs.GetInt("cars1"));
        Assert.True(Active("PlayButton"));
        Assert.False(Active("Unlock"));
    }

    [Fact]
    public void Buying_with_too_few_coins_locks_the_menu_until_cross_buton()
    {
        PlayerPrefs.SetInt("CheckPoint", 100);
        Run("load CarSelection", "click CarSelection next_buton", "click CarSelection buyCar");
        Assert.True(Active("cash_panel"));
        Assert.False(Active("car_panel") || navigation.Any(Interactable));
        // Nothing is taken and car1 stays unowned.
        Assert.Equal(100, PlayerPrefs.GetInt("CheckPoint"));
        Assert.Equal(0, PlayerPrefs.GetInt("cars1"));
        Run("click CarSelection cross_buton");
        Assert.False(Active("cash_panel"));
        Assert.True(Active("car_panel") && navigation.All(Interactable));
    }

    [Fact]
    public void Play_loads_level_selection_and_back_shows_a_video_ad_before_the_main_page()
    {
        Run("load CarSelection");
        var menu = Find("CarSelection").GetComponent<CarSelectionScriot1>();
        Run("click CarSelection play_buton");
        Assert.False(menu.cars_obj.activeSelf);
        Assert.True(menu.loading.activeSelf);
        // LevelSelection has no registered builder, so it loads as an empty scene. Only its name
        // is checked.
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Run("load CarSelection");
        // With fresh counters, the first video ad takes slot 2, the same first slot the ad tests
        // expect.
        Assert.Contains("interstitial shown in slot 2", Run("click CarSelection scene_back_btn"));
        Assert.Equal("MainPage", Application.loadedLevelName);
    }

    [Fact]
    public void A_colour_panel_freezes_time_until_its_ok_button()
    {
        // Argument 3 opens color_panel2, one below the number passed. The same holds for clr_pkr2
        // after the OK button below.
        Run("load CarSelection", "click CarSelection color_change_btn 3");
        Assert.False(Active("car_panel"));
        Assert.True(Active("color_panel2"));
        Assert.Equal(0, Time.timeScale);
        Run("click CarSelection color_ok_buton 3");
        Assert.True(Active("car_panel") && Active("clr_pkr2"));
        Assert.False(Active("color_panel2"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void A_swatch_paints_the_car_with_its_material()
    {
        // Swatch 2 is paints[2], "green". Swatches count from 0.
        Run("load CarSelection", "click car0 color_swatch 2");
        Assert.Equal("green", Find("car0").GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void The_car_turns_50_degrees_a_second_and_stands_still_while_time_is_frozen()
    {
        Run("load CarSelection", "wait 1");
        var car = Find("car0").transform;
        // One second is 50 frames, so 50 degrees a second is 1 degree a frame. The comparison uses
        // 3 decimal places.
        Assert.Equal(50, car.eulerAngles.y, 3);
        // While the colour panel has the time scale at 0, deltaTime is 0, so the car does not
        // turn.
        Run("click CarSelection color_change_btn 1", "wait 1");
        Assert.Equal(50, car.eulerAngles.y, 3);
    }
}
