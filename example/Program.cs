// Plays the game's part and its script host's: loads WeatherMenuModz and runs a frame for each typed key.
using System;
using System.Linq;
using System.Windows.Forms;
using GTA;
using Control = GTA.Control;

public static class Program
{
    public static void Main()
    {
        var mod = new WeatherMenuModz();
        // Each key's position in this array is cast to Control, so the order must match that enum:
        // Up gives FrontendUp (0), Down FrontendDown, Enter FrontendAccept and Back
        // FrontendCancel.
        var controls = new[] { Keys.Up, Keys.Down, Keys.Enter, Keys.Back };
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Names are checked first because Enum.Parse throws on an unknown name; the match is
            // case-sensitive, so "enter" is rejected.
            if (!Enum.GetNames(typeof(Keys)).Contains(line))
            {
                Console.WriteLine(line + " names no key.");
                continue;
            }
            var key = (Keys)Enum.Parse(typeof(Keys), line);
            var control = Array.IndexOf(controls, key);
            if (control >= 0)
            {
                Game.PressedControls.Add((Control)control);
            }
            // KeyDown comes before Tick because RaiseTick clears the pressed controls once the
            // frame ends.
            mod.RaiseKeyDown(key);
            mod.RaiseTick();
            Console.WriteLine("Weather: " + World.Weather);
        }
    }
}
