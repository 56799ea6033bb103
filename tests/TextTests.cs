/*
 * Checks Language lookup on a small tab-separated table, and that gazed-at objects and world text
 * show localized strings.
 */
using galrerel;
using UnityEngine;
using Xunit;

public class TextTests
{
    [Fact]
    public void LookupTakesTheSystemLanguageElseEnglishAndGivesBackMissingKeys()
    {
        World.Fresh();
        // The first row names the columns: the key, then one column per language code. T_B has an
        // empty German cell.
        Engine.Asset("Texts/Test", () => new TextAsset("key\ten\tde\nT_A\tYes\tJa\nT_B\tNo\t\nT_CONTROLS_MOVE\tMove\tBewegen\n"));
        try
        {
            Application.systemLanguage = SystemLanguage.German;
            Language.Load("Texts/Test", null);
            Assert.Equal("de", Language.GetCurrentLocale().LanguageCode);
            Assert.Equal("Ja", Language.Get("T_A"));
            // The empty German cell falls back to the English text.
            Assert.Equal("No", Language.Get("T_B"));
            Assert.Equal("Bewegen", Language.Get(Strings.T_CONTROLS_MOVE));
            // An unknown key comes back unchanged, and an empty key gives an empty string.
            Assert.Equal("T_MISSING", Language.Get("T_MISSING"));
            Assert.Equal("", Language.Get(""));

            Application.systemLanguage = SystemLanguage.Thai;
            Language.Load("Texts/Test", null);
            // The table has no Thai column, so English is chosen.
            Assert.Equal("en", Language.GetCurrentLocale().LanguageCode);
            Assert.Equal("Yes", Language.Get("T_A"));
        }
        finally
        {
            Application.systemLanguage = SystemLanguage.English;
            // Restores English and the game's Localize table so that later tests see the normal
            // texts.
            Language.Load("Texts/Localize", null);
        }
    }

    [Fact]
    public void AnObjectsTextShowsOnTheHudWhenGazedAtWithNothingInHand()
    {
        World.NewGame();
        World.Run("look Gate", "wait 2");
        Assert.Contains("Text PlayerRig/HUD/OnScreenText: \"It's locked.\"", World.Lines);
        // The welcome sign's TextMesh must hold the same looked-up string that Language.Get
        // returns.
        Assert.Equal(Language.Get("T_WELCOME"), World.Object("WelcomeSign").GetComponentInChildren<TextMesh>().text);
        Assert.Equal("Welcome, stranger", Language.Get("T_WELCOME"));
    }
}
