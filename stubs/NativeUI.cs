// Stand-in for NativeUI: menus driven by the game's frontend controls and drawn as plain text on the console.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA;

namespace NativeUI
{
    public delegate void ItemSelectEvent(UIMenu sender, UIMenuItem selectedItem, int index);

    public class UIMenuItem
    {
        internal readonly string Text;
        internal UIMenu Submenu;

        public UIMenuItem(string text)
        {
            Text = text;
        }
    }

    public class UIMenu
    {
        internal readonly string Title;
        internal readonly string Subtitle;
        internal readonly List<UIMenuItem> Items = new List<UIMenuItem>();
        internal UIMenu Parent;
        internal int Index;

        public UIMenu(string title, string subtitle)
        {
            Title = title;
            Subtitle = subtitle;
        }

        public bool Visible { get; set; }

        public event ItemSelectEvent OnItemSelect;

        public void AddItem(UIMenuItem item)
        {
            Items.Add(item);
        }

        internal void Process()
        {
            if (Game.IsControlJustPressed(0, Control.FrontendUp))
            {
                Index = (Index + Items.Count - 1) % Items.Count;
            }
            if (Game.IsControlJustPressed(0, Control.FrontendDown))
            {
                Index = (Index + 1) % Items.Count;
            }
            if (Game.IsControlJustPressed(0, Control.FrontendAccept))
            {
                var item = Items[Index];
                OnItemSelect?.Invoke(this, item, Index);
                Open(item.Submenu);
            }
            if (Game.IsControlJustPressed(0, Control.FrontendCancel))
            {
                Open(Parent);
                Visible = false;
            }
        }

        private void Open(UIMenu menu)
        {
            if (menu != null)
            {
                Visible = false;
                menu.Visible = true;
            }
        }

        internal void Draw()
        {
            Console.WriteLine(Title + "\n" + Subtitle);
            for (var i = 0; i < Items.Count; i++)
            {
                Console.WriteLine((i == Index ? "> " : "  ") + Items[i].Text);
            }
        }
    }

    public class MenuPool
    {
        private readonly List<UIMenu> menus = new List<UIMenu>();

        public void Add(UIMenu menu)
        {
            menus.Add(menu);
        }

        public UIMenu AddSubMenu(UIMenu menu, string text)
        {
            var submenu = new UIMenu(menu.Title, text) { Parent = menu };
            menu.AddItem(new UIMenuItem(text) { Submenu = submenu });
            Add(submenu);
            return submenu;
        }

        public void RefreshIndex()
        {
            menus.ForEach(menu => menu.Index = 0);
        }

        public bool IsAnyMenuOpen()
        {
            return menus.Any(menu => menu.Visible);
        }

        /// <summary>
        /// Only the frontend controls are read here, and each menu is printed as text; NativeUI
        /// also handles mouse input and draws its menus on screen.
        /// </summary>
        public void ProcessMenus()
        {
            foreach (var menu in menus.Where(menu => menu.Visible).ToList())
            {
                menu.Process();
            }
            foreach (var menu in menus.Where(menu => menu.Visible))
            {
                menu.Draw();
            }
        }
    }
}
