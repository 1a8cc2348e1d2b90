/*
 * Reads the slot numbers out of the lines ConsoliAds prints and checks the order in which
 * AdManager and RewardedVideoHelper pick slots. Each test starts with fresh ad counters, so the
 * sequences begin from the first call.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class AdTests : HostTest
{
    /// <summary>
    /// Returns the slots in printed order. For example, "... shown in slot 2 ... shown in slot 3"
    /// gives {2, 3}.
    /// </summary>
    static int[] Slots(string printed) =>
        Regex.Matches(printed, @"shown in slot (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();

    [Fact]
    public void Interstitials_alternate_slots_0_and_1()
    {
        AdManager.Ads();
        AdManager.Ads();
        AdManager.Ads();
        Assert.Equal(new[] { 0, 1, 0 }, Slots(Printed()));
    }

    [Fact]
    public void Video_ads_run_2_3_an_interstitial_4_2_an_interstitial_3()
    {
        for (int i = 0; i < 7; i++) AdManager.VideoAds();
        Assert.Equal(new[] { 2, 3, 0, 4, 2, 1, 3 }, Slots(Printed()));
    }

    [Fact]
    public void A_rewarded_video_pays_out_the_reason_it_was_watched_for()
    {
        int raised = 0;
        // The event is static and outlives the test, so the counter is removed again before the
        // asserts.
        RewardedVideoHelper.RewardExtraTime count = () => raised++;
        RewardedVideoHelper.onRewardExtraTime += count;
        var printed = Run("load Scene1", "click RewardedVideoHelper watchVideoWithPurpose 2", "click RewardedVideoHelper rewardUser");
        RewardedVideoHelper.onRewardExtraTime -= count;
        Assert.Single(Slots(printed));
        Assert.Contains("Reward extra time  to user", printed);
        Assert.Equal(1, raised);
    }

    [Fact]
    public void The_rewarded_slot_wraps_at_the_length_of_sceneList()
    {
        var watch = "click RewardedVideoHelper watchVideoWithPurpose 1";
        var slots = Slots(Run("load Scene1", watch, watch, watch, watch));
        // Each watch should take the next slot modulo 3. For example, a first slot of 2 expects 2,
        // 0, 1, 2.
        Assert.Equal(Enumerable.Range(slots[0], 4).Select(s => s % 3), slots);
    }

    [Fact]
    public void A_reason_outside_1_to_8_only_logs_that_it_is_out_of_range()
    {
        Run("load Scene1", "click RewardedVideoHelper watchVideoWithPurpose 9");
        // Run returns only what was printed since the previous call, so after Trim the one logged
        // line must be all there is.
        Assert.Equal("Please select the number within range", Run("click RewardedVideoHelper rewardUser").Trim());
    }
}
