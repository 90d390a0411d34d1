using System;
using System.IO;
using System.Windows.Forms;
using GTA;
using Xunit;
using Control = GTA.Control;

public class WeatherMenuTests
{
    // One frame as the host runs it: the controls marked, KeyDown, then Tick.
    private static void Press(WeatherMenuModz mod, Keys key, params Control[] controls)
    {
        Game.PressedControls.UnionWith(controls);
        mod.RaiseKeyDown(key);
        mod.RaiseTick();
    }

    private static Weather ChooseClouds(WeatherMenuModz mod)
    {
        Press(mod, Keys.Enter, Control.FrontendAccept);
        Press(mod, Keys.Down, Control.FrontendDown);
        Press(mod, Keys.Down, Control.FrontendDown);
        Press(mod, Keys.Enter, Control.FrontendAccept);
        return World.Weather;
    }

    [Fact]
    public void OpenMenuKeyOpensTheMenuOnlyWhenNoneIsOpen()
    {
        World.Weather = Weather.Clear;
        var mod = new WeatherMenuModz();
        Press(mod, Keys.F6);
        Assert.Equal(Weather.Clear, ChooseClouds(mod));
        Press(mod, Keys.F7);
        Press(mod, Keys.F7);
        Assert.Equal(Weather.Clouds, ChooseClouds(mod));
    }

    [Fact]
    public void ChoosingAWeatherSetsIt()
    {
        World.Weather = Weather.Clear;
        var mod = new WeatherMenuModz();
        Press(mod, Keys.F7);
        Assert.Equal(Weather.Clouds, ChooseClouds(mod));
        Press(mod, Keys.Down, Control.FrontendDown);
        Press(mod, Keys.Enter, Control.FrontendAccept);
        Assert.Equal(Weather.Smog, World.Weather);
    }

    [Fact]
    public void OpenMenuKeyComesFromTheIni()
    {
        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts", "WeatherMenu.ini");
        var shipped = File.ReadAllText(path);
        try
        {
            File.WriteAllText(path, "[Keys]\nOpenMenu=F8\n");
            World.Weather = Weather.Clear;
            var mod = new WeatherMenuModz();
            Press(mod, Keys.F7);
            Assert.Equal(Weather.Clear, ChooseClouds(mod));
            Press(mod, Keys.F8);
            Assert.Equal(Weather.Clouds, ChooseClouds(mod));
        }
        finally
        {
            File.WriteAllText(path, shipped);
        }
    }
}
