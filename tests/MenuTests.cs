/*
 * Checks the garage, options and level list through Player by reading the text each show prints.
 * Where a test calls Run more than once, each call is a new program start. It sees only what
 * earlier runs saved in the shared folder, which is how purchases, chosen cars and toggles are
 * shown to persist.
 */
using System;
using Xunit;

public class MenuTests : IDisposable
{
    readonly Player player = new Player();
    public void Dispose() { player.Dispose(); }

    [Fact]
    public void GarageSellsACarThatStaysBoughtAfterARestart()
    {
        // Split on the scene name, shows[1] is the first car, shows[2] the next car's confirmation
        // and shows[3] the garage after buying.
        string[] shows = player.Run("click LoadingFetching LoadScene garage", "show", "click GarageManager Next", "click GarageManager Buy", "show",
            "click GarageManager Confirm", "show").Split("scene garage");
        Assert.Contains("button_buy: \"buy\"\ntxt_money: \"$2000\"\ntxt_price: \"$500\"\ntxt_description: \"compact\\n\\nmax speed: 300\"", shows[1]);
        // The second car costs $1500, so buying leaves 2000 - 1500 = $500. The buy and drive
        // buttons are hidden while the question is open.
        Assert.Contains("txt_confirm: \"do you want to buy this car for $1500?\"", shows[2]);
        Assert.DoesNotContain("button_", shows[2]);
        Assert.Contains("button_drive: \"drive\"\ntxt_money: \"$500\"", shows[3]);
        // After a fresh start, the second car is still marked bought and the $500 remains.
        string again = player.Run("click LoadingFetching LoadScene garage", "click GarageManager Next", "show");
        Assert.Contains("button_drive: \"drive\"\ntxt_money: \"$500\"", again);
    }

    [Fact]
    public void GarageGoesRoundBothEndsAndRefusesWhatItCannotSell()
    {
        // Prev from the first car wraps to the last, the roadster, which costs more than the $2000
        // held. Next wraps back to the compact, and Cancel closes the purchase with nothing
        // changed.
        string[] shows = player.Run("click LoadingFetching LoadScene garage", "click GarageManager Prev", "click GarageManager Buy", "show",
            "click GarageManager Next", "click GarageManager Buy", "click GarageManager Cancel", "show").Split("scene garage");
        Assert.Contains("txt_price: \"not enough money\"\ntxt_description: \"roadster", shows[1]);
        Assert.Contains("button_buy: \"buy\"\ntxt_money: \"$2000\"\ntxt_price: \"$500\"\ntxt_description: \"compact", shows[2]);
        Assert.DoesNotContain("txt_confirm", shows[2]);
    }

    [Fact]
    public void GarageKeepsTheChosenCarTurnsItAndResets()
    {
        // The first start buys the coupe and makes it the chosen car.
        player.Run("click LoadingFetching LoadScene garage", "click GarageManager Next", "click GarageManager Buy", "click GarageManager Confirm",
            "click GarageManager SetCar");
        string output = player.Run("click LoadingFetching LoadScene garage", "show", "wait 1", "inspect CarDisplay", "click GarageManager Reset", "show");
        string[] shows = output.Split("scene garage");
        Assert.Contains("button_drive: \"drive\"\ntxt_money: \"$500\"\ntxt_price: \"\"\ntxt_description: \"coupe", shows[1]);
        // After a second of waiting, the display car has turned to a y angle beginning with 20.
        Assert.Contains("CarDisplay: position (0, 0, 0), rotation (0, 20", shows[1]);
        // Reset brings back the first car and $2000, undoing the purchase.
        Assert.Contains("button_buy: \"buy\"\ntxt_money: \"$2000\"\ntxt_price: \"$500\"\ntxt_description: \"compact", shows[2]);
    }

    [Fact]
    public void OptionsShowTheDefaultsAndSaveTheToggles()
    {
        string first = player.Run("click LoadingFetching LoadScene options", "show", "toggle tgl_arrows off", "toggle tgl_tilt on", "toggle tgl_esp off",
            "click OptionsManager UpdateOptions");
        // The first show gives the defaults: every toggle is on except tilt and wheel.
        Assert.Contains("tgl_arrows: toggle on\ntgl_tilt: toggle off\ntgl_wheel: toggle off\ntgl_abs: toggle on\ntgl_tc: toggle on\ntgl_esp: toggle on", first);
        string second = player.Run("click LoadingFetching LoadScene options", "show");
        // The second start reads back the three changed toggles from the saved preferences.
        Assert.Contains("tgl_arrows: toggle off\ntgl_tilt: toggle on\ntgl_wheel: toggle off\ntgl_abs: toggle on\ntgl_tc: toggle on\ntgl_esp: toggle off", second);
    }

    [Fact]
    public void LevelSelectLocksLevelsLoadsTheChosenTrackAndGoesBack()
    {
        string output = player.Run("click LoadingFetching LoadScene garage", "click LoadingFetching LoadScene levels", "show", "key Escape", "show",
            "click LoadingFetching LoadScene levels", "click TrackSelectManager SelectTrack options", "click LoadingFetching LoadSelectedTrack", "show");
        string[] shows = output.Split("scene ");
        Assert.Contains("level1_padlock: image off", shows[1]);
        // With nothing cleared, only level 1 is open.
        Assert.Contains("level2_padlock: image on", shows[1]);
        // Escape on the level list returns to the garage it was opened from.
        Assert.StartsWith("garage", shows[2]);
        // SelectTrack takes a scene name, so LoadSelectedTrack can load the options scene.
        Assert.StartsWith("options", shows[3]);
    }
}
