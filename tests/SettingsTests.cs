/*
 * Checks that SettingsController values go to the settings file and come back, and that loading
 * with no file writes defaults over what the controller holds. Each test starts from World.Fresh,
 * so the data folder is empty. NewSettings must run before any save or load, because the loaded
 * values are read back from the controller it creates.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
    static SettingsController NewSettings()
    {
        SettingsController settings = null;
        // The scene callback runs only when level 0 loads, so LoadLevel fills the captured local,
        // not AddScene.
        Engine.AddScene("Init", () => settings = new GameObject("Settings").AddComponent<SettingsController>());
        Engine.LoadLevel(0);
        return settings;
    }

    [Fact]
    public void SettingsSurviveSaveAndLoad()
    {
        World.Fresh();
        SettingsController settings = NewSettings();
        settings.useTutorials = false;
        settings.useHints = true;
        settings.cardboardMode = false;
        settings.useVirtualNose = true;
        settings.userWasAskedForAnalytics = true;
        settings.volume_all = 0.3f;
        settings.gameStarts = 7;
        SaveLoadXML.SaveSettings();

        // Reset drops the first controller, so the asserts below can only pass through the file
        // that SaveSettings wrote.
        Engine.Reset();
        SettingsController loaded = NewSettings();
        SaveLoadXML.LoadSettings();
        Assert.False(loaded.useTutorials);
        Assert.True(loaded.useHints);
        Assert.False(loaded.cardboardMode);
        Assert.True(loaded.useVirtualNose);
        Assert.True(loaded.userWasAskedForAnalytics);
        Assert.Equal(0.3f, loaded.volume_all);
        Assert.Equal(7, loaded.gameStarts);
    }

    [Fact]
    public void WithoutAFileLoadSettingsSetsDefaults()
    {
        World.Fresh();
        SettingsController settings = NewSettings();
        settings.useHints = true;
        // useHints was set true just before, so reading false afterwards shows that the defaults
        // overwrite existing values.
        SaveLoadXML.LoadSettings();
        Assert.True(settings.cardboardMode);
        Assert.True(settings.useTutorials);
        Assert.False(settings.useHints);
        Assert.Equal(0.8f, settings.volume_all);
    }
}
