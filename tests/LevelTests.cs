/*
 * Plays Scene1 by sending trigger and collision events to the car, then checks sounds, shared
 * counters, panels, the nitro bar and the reward. Waits are placed just before and just after each
 * delayed step, to pin down the frame in which it happens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : HostTest
{
    [Fact]
    public void A_ring_plays_coin1_and_is_counted_only_after_its_wait()
    {
        // ring_count is static and is not reset between tests, so the check compares against its
        // value at the start.
        int rings = GameConstant.ring_count;
        Assert.Contains("coin1: sound plays", Run("load Scene1", "enter ring_tag", "wait 0.06"));
        Assert.True(Active("ring1"));
        Assert.Equal(rings, GameConstant.ring_count);
        // The ring is still there at 0.06 s and counted by 0.1 s, so its wait ends between those
        // points.
        Run("wait 0.04");
        Assert.False(Active("ring1"));
        Assert.Equal(rings + 1, GameConstant.ring_count);
    }

    [Fact]
    public void Nitro_boosts_the_car_until_the_bar_is_empty()
    {
        // speed_bool is static, so it is cleared first to show that the nitro sets it.
        GameConstant.speed_bool = false;
        Assert.Contains("coin2: sound plays", Run("load Scene1", "enter nitro_tag", "wait 0.48"));
        var bar = Find("nitro_bar").GetComponent<Image>();
        Assert.True(Active("flame") && Active("nitro_img"));
        Assert.False(Active("nitro") || GameConstant.speed_bool);
        // The comparison uses 3 decimal places.
        Assert.Equal(1 - 0.8 * 0.5, bar.fillAmount, 3);
        Assert.True(Find("car").GetComponent<RCC_CarControllerV3>().speed > 0);
        Run("wait 0.74");
        Assert.True(Active("flame"));
        // The flame outlasts 0.74 s more and goes in the next frame. The bar is then full again.
        Run("wait 0.02");
        Assert.False(Active("flame") || Active("nitro_img"));
        Assert.True(GameConstant.speed_bool);
        Assert.Equal(1, bar.fillAmount);
    }

    [Fact]
    public void Hitting_an_obstacle_shows_the_failed_panel_half_a_second_later()
    {
        Run("load Scene1", "hit failed_tag", "wait 0.46");
        Assert.False(Active("levelfailed_panel"));
        // The failed panel appears between 0.46 s and 0.5 s.
        Run("wait 0.04");
        Assert.True(Active("levelfailed_panel"));
    }

    [Fact]
    public void Finishing_shows_the_reward_then_the_complete_panel_and_credits_it_once()
    {
        PlayerPrefs.SetInt("CheckPoint", 100);
        var printed = Run("load Scene1", "enter stage_tag", "wait 0.46");
        Assert.Contains("cmplt_prt: particles play", printed);
        Assert.Contains("fireworks: sound plays", printed);
        var reward = Find("rewardtxt").GetComponent<Text>();
        Assert.Equal("", reward.text);
        Run("wait 0.04");
        // 500 is total_cash[0], since level_slct starts at 1.
        Assert.Equal("500", reward.text);
        Run("wait 1.94");
        Assert.False(Active("levelcomplete_panel"));
        // The reward is not yet added when the text shows. It is credited with the complete panel.
        Assert.Equal(100, PlayerPrefs.GetInt("CheckPoint"));
        Run("wait 0.06");
        Assert.True(Active("levelcomplete_panel"));
        Run("wait 3", "load CarSelection");
        // 100 + 500 = 600. The extra 3 s must not credit the reward a second time.
        Assert.Equal("600", Find("scoretext").GetComponent<Text>().text);
    }

    [Fact]
    public void The_effect_goes_after_its_time_out_and_its_detached_child_stays()
    {
        // The time-out was set to 3 s in the host's Scene1, so at 2.9 s the explosion and its
        // parented smoke remain.
        Run("load Scene1", "wait 2.9");
        Assert.True(Active("explosion") && Find("smoke").transform.parent != null);
        Run("wait 0.1");
        Assert.False(Active("explosion"));
        // smoke outlives the explosion with no parent, since the children were detached before it
        // was destroyed.
        Assert.Null(Find("smoke").transform.parent);
    }
}
