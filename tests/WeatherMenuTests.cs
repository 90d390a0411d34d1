/*
 * Drives WeatherMenuModz through the stub host to check that the open key opens the menu, that
 * choosing an entry sets the weather, and that the ini file rebinds the open key. Each Press plays
 * one frame: it marks the given controls pressed, raises KeyDown, then raises Tick, which clears
 * the marks. World.Weather and the pressed set are static and shared, so each test sets the
 * weather to Clear before it builds its mod.
 */
using System;
using System.IO;
using System.Windows.Forms;
using GTA;
using Xunit;
using Control = GTA.Control;

public class WeatherMenuTests
{
    private static void Press(WeatherMenuModz mod, Keys key, params Control[] controls)
    {
        Game.PressedControls.UnionWith(controls);
        mod.RaiseKeyDown(key);
        mod.RaiseTick();
    }

    private static Weather ChooseClouds(WeatherMenuModz mod)
    {
        // The test expects Clouds after accepting the first item and moving down twice.
        Press(mod, Keys.Enter, Control.FrontendAccept);
        Press(mod, Keys.Down, Control.FrontendDown);
        Press(mod, Keys.Down, Control.FrontendDown);
        Press(mod, Keys.Enter, Control.FrontendAccept);
        return World.Weather;
    }

    // The other key opens nothing; the open key opens the menu, and pressed again while it is open changes nothing.
    private static void AssertOpensWith(Keys key, Keys other)
    {
        World.Weather = Weather.Clear;
        var mod = new WeatherMenuModz();
        // The other key is pressed with no controls, and the next line expects the weather to stay
        // Clear.
        Press(mod, other);
        Assert.Equal(Weather.Clear, ChooseClouds(mod));
        Press(mod, key);
        Press(mod, key);
        Assert.Equal(Weather.Clouds, ChooseClouds(mod));
    }

    [Fact]
    public void F7OpensTheMenu()
    {
        AssertOpensWith(Keys.F7, Keys.F6);
    }

    [Fact]
    public void ChoosingAWeatherSetsIt()
    {
        World.Weather = Weather.Clear;
        var mod = new WeatherMenuModz();
        Press(mod, Keys.F7);
        Assert.Equal(Weather.Clouds, ChooseClouds(mod));
        // One more step down from Clouds is expected to give Smog.
        Press(mod, Keys.Down, Control.FrontendDown);
        Press(mod, Keys.Enter, Control.FrontendAccept);
        Assert.Equal(Weather.Smog, World.Weather);
    }

    [Fact]
    public void OpenMenuInTheIniRebindsTheKey()
    {
        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts", "WeatherMenu.ini");
        // ReadAllText throws if the shipped file is missing, so this test needs it in the output
        // folder.
        var shipped = File.ReadAllText(path);
        try
        {
            File.WriteAllText(path, "[Keys]\nOpenMenu=F8\n");
            // F7 is passed as the other key to show that the default binding no longer opens the
            // menu.
            AssertOpensWith(Keys.F8, Keys.F7);
        }
        finally
        {
            // The finally block restores the shipped file even when an assertion fails, so later
            // tests see the default binding.
            File.WriteAllText(path, shipped);
        }
    }
}
