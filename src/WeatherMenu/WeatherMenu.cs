/*
 * Adds an in-game menu that sets the world weather in GTA V through ScriptHookVDotNet and
 * NativeUI. The constructor builds a menu pool with one main menu and passes that menu to
 * WeatherMenu, which attaches a submenu of fourteen weather items. It then reads the open key from
 * an ini file. Each frame the Tick handler lets the pool draw the menus and handle their input,
 * and the KeyDown handler shows the main menu. Picking a submenu item assigns the matching Weather
 * value to World.Weather.
 */
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using Control = GTA.Control;
using UIMenu = NativeUI.UIMenu;

public class WeatherMenuModz : Script
{
    private Ped playerPed;
    private Player player;
    /// <summary>
    /// Holds every menu of the script. It must be assigned before WeatherMenu runs, because that
    /// method calls AddSubMenu on it.
    /// </summary>
    private MenuPool _menuPool;
    private ScriptSettings config;
    /// <summary>
    /// Key that opens the main menu. It is set once in the constructor from the ini file.
    /// </summary>
    private Keys OpenMenu;

    /// <summary>
    /// Attaches a "Weather Menu" submenu under the given menu, with one item per weather type. Each
    /// block creates its own item and subscribes a separate OnItemSelect handler. A selection
    /// therefore runs all fourteen handlers, and only the one whose captured item is the same
    /// reference as the selected item changes the weather.
    /// </summary>
    public void WeatherMenu(UIMenu menu)
    {
        var submenu = _menuPool.AddSubMenu(menu, "Weather Menu");

        {
            // The enclosing braces scope each item variable to its block, so every lambda captures
            // only its own item.
            var ExtraSunny = new UIMenuItem("ExtraSunny");
            submenu.AddItem(ExtraSunny);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == ExtraSunny)
                {
                    World.Weather = Weather.ExtraSunny;
                }
            };
        }
        {
            var Clear = new UIMenuItem("Clear");
            submenu.AddItem(Clear);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Clear)
                {
                    World.Weather = Weather.Clear;
                }
            };
        }
        {
            var Clouds = new UIMenuItem("Clouds");
            submenu.AddItem(Clouds);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Clouds)
                {
                    World.Weather = Weather.Clouds;
                }
            };
        }
        {
            var Smog = new UIMenuItem("Smog");
            submenu.AddItem(Smog);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Smog)
                {
                    World.Weather = Weather.Smog;
                }
            };
        }
        {
            var Foggy = new UIMenuItem("Foggy");
            submenu.AddItem(Foggy);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Foggy)
                {
                    World.Weather = Weather.Foggy;
                }
            };
        }
        {
            var Overcast = new UIMenuItem("Overcast");
            submenu.AddItem(Overcast);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Overcast)
                {
                    World.Weather = Weather.Overcast;
                }
            };
        }
        {
            var Raining = new UIMenuItem("Raining");
            submenu.AddItem(Raining);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Raining)
                {
                    World.Weather = Weather.Raining;
                }
            };
        }
        {
            var ThunderStorm = new UIMenuItem("ThunderStorm");
            submenu.AddItem(ThunderStorm);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == ThunderStorm)
                {
                    World.Weather = Weather.ThunderStorm;
                }
            };
        }
        {
            var Clearing = new UIMenuItem("Clearing");
            submenu.AddItem(Clearing);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Clearing)
                {
                    World.Weather = Weather.Clearing;
                }
            };
        }
        {
            var Neutral = new UIMenuItem("Neutral");
            submenu.AddItem(Neutral);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Neutral)
                {
                    World.Weather = Weather.Neutral;
                }
            };
        }
        {
            var Snowing = new UIMenuItem("Snowing");
            submenu.AddItem(Snowing);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Snowing)
                {
                    World.Weather = Weather.Snowing;
                }
            };
        }
        {
            var Blizzard = new UIMenuItem("Blizzard");
            submenu.AddItem(Blizzard);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Blizzard)
                {
                    World.Weather = Weather.Blizzard;
                }
            };
        }
        {
            var Snowlight = new UIMenuItem("Snowlight");
            submenu.AddItem(Snowlight);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Snowlight)
                {
                    World.Weather = Weather.Snowlight;
                }
            };
        }
        {
            var Christmas = new UIMenuItem("Christmas");
            submenu.AddItem(Christmas);

            submenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Christmas)
                {
                    World.Weather = Weather.Christmas;
                }
            };
        }
    }

    /// <summary>
    /// Start the main script
    /// </summary>
    public WeatherMenuModz()
    {
        playerPed = Game.Player.Character;
        player = Game.Player;
        {
            _menuPool = new MenuPool();
            // ~r~, ~w~ and ~b~ are in-game text colour codes that switch the following title text
            // to red, white and blue.
            var mainMenu = new UIMenu("~r~Weather~w~Menu ~b~V", "~b~Menu by SampleAuthor! ~r~V 1.0");
            _menuPool.Add(mainMenu);
            // This call must come after the pool is created and the main menu is added, since
            // WeatherMenu uses _menuPool to register the submenu.
            WeatherMenu(mainMenu);
            // Called once every menu and item has been added, so the refresh covers the finished
            // submenu.
            _menuPool.RefreshIndex();
            config = ScriptSettings.Load("scripts\\WeatherMenu.ini");
            // If the Keys section has no OpenMenu entry, GetValue returns the F7 default.
            OpenMenu = config.GetValue("Keys", "OpenMenu", Keys.F7);
            // Without this per-frame call the menus would neither be drawn nor respond to input.
            Tick += (o, e) => _menuPool.ProcessMenus();
            KeyDown += (o, e) =>
            {
                // The toggle runs only while no menu is open, so it can only make the main menu
                // visible. Pressing the key while the main menu or the submenu is showing does
                // nothing.
                if (e.KeyCode == OpenMenu && !_menuPool.IsAnyMenuOpen())
                {
                    mainMenu.Visible = !mainMenu.Visible;
                }
            };
        }
    }
}
