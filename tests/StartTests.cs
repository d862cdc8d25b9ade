/*
 * Checks what a launch starts, the rate prompt and quitting, each through single Player runs, with
 * two runs where a second launch is needed.
 */
using System;
using Xunit;

public class StartTests : IDisposable
{
    readonly Player player = new Player();
    public void Dispose() { player.Dispose(); }

    [Fact]
    public void LaunchStartsTheAdsAndGoesOnToTitle()
    {
        string output = player.Run("show");
        Assert.Contains("appnext: popup", output);
        Assert.Contains("mobilefuel: init", output);
        Assert.Contains("admob: banner banner-unit created at Bottom\nadmob: banner banner-unit loads an ad", output);
        Assert.Contains("admob: interstitial interstitial-unit created", output);
        Assert.Contains("scene title", output);
    }

    [Fact]
    public void RatePromptShowsOnTheSecondLaunchOnly()
    {
        // The first Run is the first launch, and the second Run of the same Player is the second
        // launch. CloseDialog then hides the prompt.
        Assert.DoesNotContain("txt_rate", player.Run("show"));
        string[] second = player.Run("show", "click Rating CloseDialog", "show").Split("scene title");
        Assert.Contains("txt_rate", second[1]);
        Assert.DoesNotContain("txt_rate", second[2]);
    }

    [Fact]
    public void BackKeyOnTitleQuitsAndFreesTheBanner()
    {
        // The output ends at the quit line, so the show after it prints nothing.
        Assert.EndsWith("admob: banner banner-unit destroyed\napplication quit\n", player.Run("key Escape", "show"));
        Assert.EndsWith("application quit\n", player.Run("click LoadingFetching AppQuit", "show"));
    }

    [Fact]
    public void ButtonsOpenUrlsAndThePopup()
    {
        string output = player.Run("click LoadingFetching FetchUrl https://store.example/app", "click AdsScene ShowPopup");
        // FetchUrl prints back the address it was given.
        Assert.Contains("open url: https://store.example/app\nappnext: popup", output);
    }
}
