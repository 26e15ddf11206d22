// Stand-in for the Krypton.Toolkit and Krypton.Navigator control libraries, which no package
// registry here serves. It holds only the members the program uses, each on a plain Windows Forms
// control; style-only properties are accepted and do nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    public enum PaletteRelativeAlign { Near, Center, Far, Inherit }
    public enum PaletteBackStyle { ButtonCustom1, ButtonCustom2, ButtonCustom3, PanelClient }
    public enum PaletteDrawBorders { None, Top, Bottom, Left, Right, All, Inherit }
    public enum KryptonMessageBoxIcon { None, Error, Stop, Warning, Question, Information }

    /// <summary>
    /// The style tree behind StateCommon: every level is accepted and nothing is drawn from it.
    /// </summary>
    public class PaletteState
    {
        public PaletteState ComboBox { get { return this; } }
        public PaletteState Content { get { return this; } }
        public PaletteState Back { get { return this; } }
        public PaletteState HeaderGroup { get { return this; } }
        public PaletteState Border { get { return this; } }
        public PaletteRelativeAlign TextH { get; set; }
        public Color Color1 { get; set; }
        public PaletteDrawBorders DrawBorders { get; set; }
    }

    /// <summary>
    /// Values.Text is the text the owning control shows.
    /// </summary>
    public class ContentValues
    {
        private readonly Control owner;
        public ContentValues(Control owner) { this.owner = owner; }
        public string Text { get { return owner.Text; } set { owner.Text = value; } }
    }

    /// <summary>
    /// This is a plain Form, while the real KryptonForm paints its own palette-styled caption bar
    /// and borders.
    /// </summary>
    public class KryptonForm : Form
    {
    }

    public class KryptonButton : Button
    {
        public KryptonButton() { Values = new ContentValues(this); }
        public ContentValues Values { get; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel() { Values = new ContentValues(this); AutoSize = true; }
        public ContentValues Values { get; }
    }

    public class KryptonLinkLabel : LinkLabel
    {
        public KryptonLinkLabel() { Values = new ContentValues(this); AutoSize = true; }
        public ContentValues Values { get; }
        /// <summary>Raised when the link is clicked.</summary>
        public new event EventHandler LinkClicked;
        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            LinkClicked?.Invoke(this, EventArgs.Empty);
        }
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox() { Values = new ContentValues(this); AutoSize = true; }
        public ContentValues Values { get; }
    }

    public class KryptonTextBox : TextBox
    {
        public PaletteState StateCommon { get; } = new PaletteState();
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public PaletteState StateCommon { get; } = new PaletteState();
        /// <summary>Kept but not passed on: the items are drawn as plain text.</summary>
        public new DrawMode DrawMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonCheckedListBox : CheckedListBox
    {
        public KryptonCheckedListBox() { CheckOnClick = true; }
    }

    public class KryptonDataGridView : DataGridView
    {
    }

    public class KryptonTreeView : TreeView
    {
    }

    public class KryptonTreeNode : TreeNode
    {
    }

    public static class KryptonMessageBox
    {
        /// <summary>
        /// This stub shows the standard Windows Forms MessageBox, while the real KryptonMessageBox
        /// shows its own palette-styled dialog.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, KryptonMessageBoxIcon icon)
        {
            MessageBoxIcon[] icons = { MessageBoxIcon.None, MessageBoxIcon.Error, MessageBoxIcon.Stop,
                MessageBoxIcon.Warning, MessageBoxIcon.Question, MessageBoxIcon.Information };
            return MessageBox.Show(text, caption, buttons, icons[(int)icon]);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}

namespace Krypton.Navigator
{
    using Krypton.Toolkit;

    public enum ButtonDisplayLogic { None, Context, NextPrevious, ContextNextPrevious }
    public enum ButtonDisplay { Hide, ShowDisabled, ShowEnabled, Logic }

    public class NavigatorButtons
    {
        public ButtonDisplayLogic ButtonDisplayLogic { get; set; }
        public ButtonDisplay CloseButtonDisplay { get; set; }
    }

    /// <summary>
    /// A page of a KryptonNavigator. Visible says whether the navigator shows the page's tab.
    /// </summary>
    public class KryptonPage : Panel, ISupportInitialize
    {
        private bool visible = true;
        internal KryptonNavigator Navigator;
        public new bool Visible
        {
            get { return visible; }
            set { visible = value; Navigator?.ShowTabs(); }
        }
        public Size AutoHiddenSlideSize { get; set; }
        public int Flags { get; set; }
        public bool LastVisibleSet { get; set; }
        public string ToolTipTitle { get; set; }
        public string UniqueName { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Navigator?.ShowTabs();
        }
    }

    public class KryptonPageCollection : List<KryptonPage>
    {
        private readonly KryptonNavigator navigator;
        internal KryptonPageCollection(KryptonNavigator navigator) { this.navigator = navigator; }
        public new void AddRange(IEnumerable<KryptonPage> pages)
        {
            foreach (KryptonPage page in pages)
            {
                page.Navigator = navigator;
                page.Dock = DockStyle.Fill;
                Add(page);
            }
            navigator.ShowTabs();
        }
    }

    /// <summary>
    /// Shows one tab per visible page. SelectedIndex is an index into Pages.
    /// </summary>
    public class KryptonNavigator : Control, ISupportInitialize
    {
        /// <summary>
        /// One standard TabControl draws the tabs here, while the real navigator draws its own tab
        /// bar and buttons, so settings under Button, such as CloseButtonDisplay, show nothing in
        /// this stub.
        /// </summary>
        private readonly TabControl tabs = new TabControl();
        private readonly Dictionary<KryptonPage, TabPage> tabpages = new Dictionary<KryptonPage, TabPage>();

        public KryptonNavigator()
        {
            Pages = new KryptonPageCollection(this);
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);
        }

        public KryptonPageCollection Pages { get; }
        public NavigatorButtons Button { get; } = new NavigatorButtons();
        public PaletteBackStyle PageBackStyle { get; set; }
        public PaletteState StateCommon { get; } = new PaletteState();

        public int SelectedIndex
        {
            get
            {
                foreach (var pair in tabpages)
                {
                    if (pair.Value == tabs.SelectedTab)
                    {
                        return Pages.IndexOf(pair.Key);
                    }
                }
                return -1;
            }
            set
            {
                TabPage tab;
                if (tabpages.TryGetValue(Pages[value], out tab) && tabs.TabPages.Contains(tab))
                {
                    tabs.SelectedTab = tab;
                }
            }
        }

        internal void ShowTabs()
        {
            TabPage selected = tabs.SelectedTab;
            tabs.TabPages.Clear();
            foreach (KryptonPage page in Pages)
            {
                TabPage tab;
                if (!tabpages.TryGetValue(page, out tab))
                {
                    tab = new TabPage();
                    tab.Controls.Add(page);
                    tabpages[page] = tab;
                }
                tab.Text = page.Text;
                if (page.Visible)
                {
                    tabs.TabPages.Add(tab);
                }
            }
            if (selected != null && tabs.TabPages.Contains(selected))
            {
                tabs.SelectedTab = selected;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
