/*
 * Follows the cutscene on the frame clock: which text line is active, the controllers on the girl
 * and both boys, the fade image's alpha, and when Scene1 loads. Skipping must load Scene1 once,
 * with no second load from the sequence.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CutsceneTests : HostTest
{
    /// <summary>
    /// Null marks an Animator that has not been given a controller yet.
    /// </summary>
    static string[] Controllers() =>
        new[] { "girl", "boy1", "boy2" }.Select(n => Find(n).GetComponent<Animator>().runtimeAnimatorController?.name).ToArray();

    [Fact]
    public void The_cutscene_plays_its_lines_and_loads_Scene1_about_24_9_seconds_in()
    {
        // Both are zeroed first, so the asserts show that the cutscene restores them to 1.
        Time.timeScale = 0;
        AudioListener.volume = 0;
        Run("load Cutscene");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Active("text_box"));
        Run("wait 0.2");
        Assert.True(Active("text0"));
        Run("wait 2.2");
        Assert.Equal(new[] { "text1" }, Enumerable.Range(0, 9).Select(i => "text" + i).Where(Active));
        Assert.Equal(new[] { "siting", "boy1", null }, Controllers());
        Run("wait 13");
        Assert.Equal(new[] { "text8" }, Enumerable.Range(0, 9).Select(i => "text" + i).Where(Active));
        Run("wait 1.5");
        Assert.False(Active("text8"));
        Assert.Equal(new[] { "laughing", "thumup", "victory" }, Controllers());
        var fade = Find("fade_img").GetComponent<Image>();
        Run("wait 2");
        Assert.Equal(1, fade.color.a);
        Run("wait 2");
        Assert.Equal(0, fade.color.a);
        Run("wait 1");
        Assert.False(Active("text_box") || Active("scene1"));
        Assert.True(Active("scene2"));
        // The waits so far add up to 24.86 s and Scene1 is not loaded yet. The next 0.04 s brings
        // the total to 24.9 s and the load.
        Run("wait 2.96");
        Assert.Equal("Cutscene", Application.loadedLevelName);
        Run("wait 0.04");
        Assert.Equal("Scene1", Application.loadedLevelName);
    }

    [Fact]
    public void Skip_loads_Scene1_at_once_and_the_sequence_does_not_load_it_again()
    {
        Run("load Cutscene", "wait 1");
        var cutscene = Find("cutscene").GetComponent<cutscenescript>();
        var printed = Run("click cutscene Skip_buton");
        Assert.True(cutscene.loading.activeSelf);
        Assert.Equal("Scene1", Application.loadedLevelName);
        // Waiting 25 s covers the time at which the sequence would load Scene1. One match shows
        // that the load cleared the cutscene's coroutines.
        printed += Run("wait 25");
        Assert.Single(Regex.Matches(printed, "Loaded scene Scene1"));
    }
}
