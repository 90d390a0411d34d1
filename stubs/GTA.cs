// Stand-in for ScriptHookVDotNet and the game behind it: the host raises a script's events and marks the controls pressed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;

        public void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
            // The frame ends here.
            Game.PressedControls.Clear();
        }

        public void RaiseKeyDown(Keys key)
        {
            KeyDown?.Invoke(this, new KeyEventArgs(key));
        }
    }

    public class Ped
    {
    }

    public class Player
    {
        public Ped Character { get; } = new Ped();
    }

    public enum Control
    {
        FrontendUp, FrontendDown, FrontendAccept, FrontendCancel
    }

    public static class Game
    {
        public static readonly HashSet<Control> PressedControls = new HashSet<Control>();

        public static Player Player { get; } = new Player();

        /// <summary>
        /// The input group is ignored in this stub, unlike ScriptHookVDotNet, which passes it to
        /// the game's control check.
        /// </summary>
        public static bool IsControlJustPressed(int inputGroup, Control control)
        {
            return PressedControls.Contains(control);
        }
    }

    public enum Weather
    {
        ExtraSunny, Clear, Clouds, Smog, Foggy, Overcast, Raining, ThunderStorm, Clearing, Neutral, Snowing, Blizzard, Snowlight, Christmas
    }

    public static class World
    {
        /// <summary>
        /// Setting this only stores the value here, whereas ScriptHookVDotNet changes the weather
        /// in the game.
        /// </summary>
        public static Weather Weather { get; set; }
    }

    public class ScriptSettings
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static ScriptSettings Load(string filename)
        {
            var settings = new ScriptSettings();
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename.Replace('\\', Path.DirectorySeparatorChar));
            var section = "";
            foreach (var text in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                var line = text.Trim();
                var equals = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                }
                else if (equals > 0)
                {
                    settings.values[section + "]" + line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
                }
            }
            return settings;
        }

        public T GetValue<T>(string section, string name, T defaultValue)
        {
            if (!values.TryGetValue(section + "]" + name, out var text))
            {
                return defaultValue;
            }
            try
            {
                return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), text, true) : (T)Convert.ChangeType(text, typeof(T));
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}

namespace GTA.Math { public struct Vector3 { } }

namespace GTA.Native { public static class Function { } }
