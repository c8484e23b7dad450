/*
 * Each test starts the menu on a fresh PlayerPrefs file through World.Start with the saved values
 * given, or enters a level through World.Level. It then presses menu buttons as host lines naming
 * a Play or GameManager method, some followed by an argument. It checks which screens are active,
 * the texts shown and what was saved. Across these tests money shows as whole thousands only above
 * 1000: 2750 and 1500 show as "$2K" and "$1K", while 1000 stays "$1000".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>
/// The menu scene's jobs, run as the host runs them.
/// </summary>
public class MenuTests
{
    [Fact]
    public void FirstLaunchOpensTheFrontScreenAndSavesTheDefaults()
    {
        // With nothing saved, the menu shows $0 and saves the default values for BuyBike, BuyCard
        // and CharacterNo.
        Start();
        Assert.True(On("front"));
        Assert.False(On("SelectLevel"));
        Assert.Equal("$0", Text("MoneyT"));
        Assert.Equal("$0", Text("MoneyT1"));
        Assert.Equal("0", PlayerPrefs.GetString("BuyBike"));
        Assert.Equal("0,1", PlayerPrefs.GetString("BuyCard"));
        Assert.Equal("0,0", PlayerPrefs.GetString("CharacterNo"));
    }

    [Theory]
    [InlineData("2750", "$2K")]
    [InlineData("1000", "$1000")]
    public void MoneyShowsWholeThousandsOnlyOver1000(string saved, string shown)
    {
        // 2750 is cut down to 2 thousands rather than rounded up. Exactly 1000 is not over 1000,
        // so it is shown in full.
        Start(("TotalMoney", saved));
        Assert.Equal(shown, Text("MoneyT"));
        Assert.Equal(shown, Text("MoneyT1"));
    }

    [Fact]
    public void LeavingALevelByNewLevelOpensLevelSelect()
    {
        Level(0);
        // NewLevel saves IsNext as 1, and the menu then opens on level select instead of the front
        // screen.
        Do("GameManager.NewLevel");
        Assert.Equal(1, PlayerPrefs.GetInt("IsNext"));
        Assert.True(On("SelectLevel"));
        Assert.False(On("front"));
    }

    [Fact]
    public void SoundOnMutesAndSoundOffUnmutes()
    {
        Start();
        // SoundOn mutes both sources and saves "sound" as 1, then shows the button that turns
        // sound back on; SoundOff reverses this and saves 0.
        Do("Play.SoundOn");
        Assert.True(Play.PlayInstance.a1.mute && Play.PlayInstance.bg.mute);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(On("SoundOffB"));
        Assert.False(On("SoundOnB"));
        Do("Play.SoundOff");
        Assert.False(Play.PlayInstance.a1.mute || Play.PlayInstance.bg.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.True(On("SoundOnB"));
    }

    [Fact]
    public void TheLevelAndItsUnitsObeyTheSavedSound()
    {
        // A saved "sound" of 1 mutes the level's sources. A unit dropped afterwards is muted
        // within 0.1 s.
        GameManager gm = Level(0, ("sound", "1"));
        Assert.True(gm.a1.mute && gm.BG.mute);
        Do("mouse 10 0", "drag Card0", "wait 0.1");
        Assert.True(All<PlayerScript>().Single().P.mute);
    }

    [Fact]
    public void ScreensSwitch()
    {
        Start();
        Do("Play.play");
        Assert.True(On("SelectLevel"));
        Assert.False(On("front"));
        Do("Play.back");
        Assert.True(On("front"));
        Assert.False(On("SelectLevel"));
        Do("Play.Chracter");
        Assert.True(On("SelectCharacter") && On("CharacterS"));
        Assert.False(On("BG") || On("front"));
        // Trying to buy character 1 with no money shows Error, and CloseB hides it.
        Do("Play.BikeChange false", "Play.Buy");
        Assert.True(On("Error"));
        Do("Play.CloseB");
        Assert.False(On("Error"));
        Do("Play.BackB");
        Assert.False(On("SelectCharacter") || On("CharacterS"));
        Assert.True(On("BG") && On("front"));
    }

    [Fact]
    public void LevelSelectOpensTheLevelsUpToUnlockLevel()
    {
        Start(("UnlockLevel", "1"));
        Do("Play.play");
        // UnlockLevel 1 opens levels 0 and 1 and keeps level 2 locked.
        Assert.Equal(new[] { true, true, false }, new[] { On("Unlock0"), On("Unlock1"), On("Unlock2") });
        Assert.Equal(new[] { false, false, true }, new[] { On("Lock0"), On("Lock1"), On("Lock2") });
    }

    [Fact]
    public void LoadLevelSavesItShowsLoadingAndLoadsTheLevel()
    {
        Start();
        // LoadLevel saves the level number, shows Loading at once, and switches scenes two frames
        // later.
        Play.PlayInstance.LoadLevel(1);
        Assert.Equal(1, PlayerPrefs.GetInt("LoadLevelNo"));
        Assert.True(On("Loading"));
        Assert.False(On("SelectLevel"));
        Engine.Frame();
        Engine.Frame();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.True(On("Level1"));
        Assert.False(On("Level0"));
    }

    [Fact]
    public void BrowsingStaysInBoundsAndShowsSelectOrThePrice()
    {
        Start();
        // Browsing back from character 0 stays at 0, and an owned character shows Select.
        Do("Play.Chracter", "Play.BikeChange true");
        Assert.Equal(0, Play.PlayInstance.tmpSelectedCar);
        Assert.True(On("Select"));
        // Stepping forward to character 1, which is not owned, shows Purchase with its price of
        // $5K.
        Do("Play.BikeChange false");
        Assert.True(On("Char1") && !On("Char0") && !On("Char2"));
        Assert.True(On("Purchase") && !On("Select"));
        Assert.Equal("$5K", Text("Price"));
        // Two more steps stop at character 2, priced $8K, so the upper bound is 2.
        Do("Play.BikeChange false", "Play.BikeChange false");
        Assert.Equal(2, Play.PlayInstance.tmpSelectedCar);
        Assert.Equal("$8K", Text("Price"));
        // Next and previous move a separate counter, which also stops at 2 and at 0.
        Do("Play.BikeChange true", "Play.BikeChange true", "Play.Next", "Play.Next", "Play.Next");
        Assert.Equal(2, Play.PlayInstance.counter);
        Assert.True(On("Char2") && !On("Char1"));
        Do("Play.previous", "Play.previous", "Play.previous");
        Assert.Equal(0, Play.PlayInstance.counter);
        Assert.True(On("Char0") && !On("Char1"));
    }

    [Fact]
    public void BuyingACharacterTakesItsPriceOnlyWhenAffordable()
    {
        Start(("TotalMoney", "6000"));
        // Character 1 costs 5000, so 6000 first opens the confirmation box. No closes it without a
        // purchase.
        Do("Play.Chracter", "Play.BikeChange false", "Play.Buy");
        Assert.True(On("DIalogueBox"));
        Do("Play.No");
        Assert.False(On("DIalogueBox"));
        // Yes leaves 6000 - 5000 = 1000, records character 1 in BuyBike as "0,1" and updates both
        // money texts.
        Do("Play.Buy", "Play.Yes");
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal("0,1", PlayerPrefs.GetString("BuyBike"));
        Assert.Equal("$1000", Text("MoneyT"));
        Assert.Equal("$1000", Text("MoneyT1"));
        Assert.True(On("Select") && !On("Purchase") && !On("DIalogueBox"));
        // With 1000 left, character 2 at 8000 gives Error without a confirmation box and takes
        // nothing.
        Do("Play.BikeChange false", "Play.Buy");
        Assert.True(On("Error"));
        Assert.False(On("DIalogueBox"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Fact]
    public void TheCardShopCoversUnownedCardsAndSellsThem()
    {
        Start(("TotalMoney", "4000"));
        // Card 1 is owned by default, so it has no cover. Card 2 is covered, priced $3K, and its
        // slot button is off.
        Assert.False(On("Cover1"));
        Assert.True(On("Cover2"));
        Assert.Equal("$3K", Text("PriceT2"));
        Assert.False(Find("Slot2").GetComponent<Button>().enabled);
        // Slot3 gives Error and no dialogue.
        Do("Play.BuyC Slot3");
        Assert.True(On("Error"));
        Assert.False(On("DIalogueBoxC"));
        Do("Play.CloseB", "Play.BuyC Slot2");
        Assert.True(On("DIalogueBoxC"));
        Do("Play.NoC");
        Assert.False(On("DIalogueBoxC"));
        // Confirming card 2 appends it to BuyCard and takes 4000 - 3000 = 1000. It also uncovers
        // the card and turns its slot button on.
        Do("Play.BuyC Slot2", "Play.YesC");
        Assert.Equal("0,1,2", PlayerPrefs.GetString("BuyCard"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalMoney"));
        Assert.False(On("Cover2"));
        Assert.True(Find("Slot2").GetComponent<Button>().enabled);
        Assert.Equal("$1000", Text("MoneyT"));
    }

    [Fact]
    public void ACardPickedAndGivenACharacterIsSavedOnBack()
    {
        Start();
        // Picking card 1 enlarges it to 1.1, leaves card 0 at 1, and moves the marker to card 1.
        Do("Play.Chracter", "Play.ButtonScalePlayer 1");
        Assert.Equal(1.1f, Find("PickCard1").transform.localScale.x);
        Assert.Equal(1f, Find("PickCard0").transform.localScale.x);
        Assert.True(On("Marker1") && !On("Marker0"));
        // Selecting character 2 while card 1 is picked puts it on Slot1.
        Do("Play.BikeChange false", "Play.BikeChange false", "Play.SelectB");
        Assert.Equal("Char2", Find("Slot1").GetComponent<Image>().sprite.name);
        Assert.Equal(2, Find("Slot1").GetComponent<Slot>().characterNo);
        Do("Play.BackB");
        // The slots are saved only on BackB: card 0 keeps 0 and card 1 now holds 2.
        Assert.Equal("0,2", PlayerPrefs.GetString("CharacterNo"));
    }

    [Fact]
    public void HoldingTheModelMakesOneCardImageThatASlotTakes()
    {
        Start();
        // Pressing the mouse on the model while character 1 is shown makes a single card image
        // under the Canvas.
        Do("Play.Chracter", "Play.BikeChange false", "mouse 0 0 down", "wait 0.1");
        GameObject image = Engine.SceneObjects.Single(g => g.name == "CardImage(Clone)");
        Assert.Equal("Char1", image.GetComponent<Image>().sprite.name);
        Assert.Equal("Canvas", image.transform.parent.name);
        // Dropping the image on Slot3 gives the slot character 1 and removes the image. The next
        // press makes a new one.
        Do("mouse 0 0 up", "drag CardImage(Clone) Slot3");
        Assert.Equal("Char1", Find("Slot3").GetComponent<Image>().sprite.name);
        Assert.Equal(1, Find("Slot3").GetComponent<Slot>().characterNo);
        Assert.Null(Find("CardImage(Clone)"));
        Do("mouse 0 0 down");
        Assert.NotNull(Find("CardImage(Clone)"));
    }

    [Fact]
    public void ACardImageDroppedOnNoSlotGoesBack()
    {
        Start();
        // Releasing at x 30, z 30 leaves the image where the drag can start.
        Do("Play.Chracter", "mouse 0 0 down", "mouse 30 30 up");
        GameObject image = Find("CardImage(Clone)");
        Vector3 start = image.transform.position;
        // With no slot under the drop, the image returns to its start position under the Canvas.
        Do("drag CardImage(Clone)");
        Assert.Equal(start, image.transform.position);
        Assert.Equal("Canvas", image.transform.parent.name);
    }

    [Fact]
    public void StorePagesOpen()
    {
        Start();
        // Captures the console output of both buttons; each must print an open line with its store
        // page address.
        string printed = Out("Play.MoreGames", "Play.RateUs");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", printed);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game", printed);
    }

    [Fact]
    public void QuittingResetsIsNextSoTheNextStartOpensTheFront()
    {
        Level(0);
        // Quitting resets the IsNext set by NewLevel to 0. Host.Start then reuses the same
        // PlayerPrefs file and opens on the front screen.
        Do("GameManager.NewLevel", "quit");
        Assert.Equal(0, PlayerPrefs.GetInt("IsNext"));
        Host.Start();
        Assert.True(On("front"));
    }
}
