// Stand-in for the "Magic Library" menus (Crownwood.Magic.Menus, outside code served by no
// registry): a small working menu bar over MenuStrip, with the members the program calls.
// A command's text "-" is a separator.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Crownwood.Magic.Menus
{
    public class MenuCommandCollection : Collection<MenuCommand>
    {
        internal event EventHandler Changed;

        public void AddRange(MenuCommand[] commands)
        {
            foreach (MenuCommand command in commands)
            {
                Add(command);
            }
        }

        protected override void InsertItem(int index, MenuCommand item)
        {
            base.InsertItem(index, item);
            item.Changed += OnChanged;
            OnChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= OnChanged;
            base.RemoveItem(index);
            OnChanged(this, EventArgs.Empty);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (Changed != null)
            {
                Changed(sender, e);
            }
        }
    }

    public class MenuCommand
    {
        private string text = "";
        private bool isChecked;
        private bool visible = true;

        public MenuCommand()
        {
            MenuCommands = new MenuCommandCollection();
            MenuCommands.Changed += delegate { OnChanged(); };
        }

        public MenuCommand(string text)
            : this()
        {
            this.text = text;
        }

        public MenuCommand(string text, ImageList imageList, int imageIndex)
            : this(text)
        {
            ImageList = imageList;
            ImageIndex = imageIndex;
        }

        public event EventHandler Click;
        internal event EventHandler Changed;

        public MenuCommandCollection MenuCommands { get; private set; }
        public Shortcut Shortcut { get; set; }
        public ImageList ImageList { get; set; }
        public int ImageIndex { get; set; }
        public object Tag { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value; OnChanged(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; OnChanged(); }
        }

        public void PerformClick()
        {
            if (Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The menu item that shows this command and its sub-commands.
        /// </summary>
        internal ToolStripItem CreateItem()
        {
            if (text == "-")
            {
                return new ToolStripSeparator { Visible = visible };
            }
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Checked = isChecked;
            item.Visible = visible;
            item.ShortcutKeys = (Keys)Shortcut;
            if (ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count)
            {
                item.Image = ImageList.Images[ImageIndex];
            }
            item.Click += delegate { PerformClick(); };
            foreach (MenuCommand command in MenuCommands)
            {
                item.DropDownItems.Add(command.CreateItem());
            }
            return item;
        }
    }

    public class MenuControl : MenuStrip
    {
        public MenuControl()
        {
            MenuCommands = new MenuCommandCollection();
            MenuCommands.Changed += delegate { Rebuild(); };
        }

        public MenuCommandCollection MenuCommands { get; private set; }

        public Form MdiContainer { get; set; }

        private void Rebuild()
        {
            Items.Clear();
            foreach (MenuCommand command in MenuCommands)
            {
                Items.Add(command.CreateItem());
            }
        }
    }
}
