/*
 * Keeps each added item and its button-styled check box in two parallel lists at the same index,
 * so Select can walk both together. The selected id is the single source of truth: Select rechecks
 * every tab and swaps each image to match, then raises SelectionChanged. Tab clicks and SelectNext
 * both go through Select.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Intuit.Jalrato.Map.HelpSystem.HelpViewer.Controls
{
    /// <summary>
    /// A row of tabs, one for each TabbedSelectionItem; the selected one shows its selected image.
    /// </summary>
    public class TabbedSelectionControl : UserControl
    {
        private readonly List<TabbedSelectionItem> mItems = new List<TabbedSelectionItem>();
        private readonly List<CheckBox> mTabs = new List<CheckBox>();
        /// <summary>
        /// -1 means no tab is selected; SelectNext then finds index -1 and picks (-1+1) % count =
        /// 0, the first tab.
        /// </summary>
        private int mSelectedId = -1;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public TabbedSelectionControl()
        {
            Dock = DockStyle.Top;
            Height = 28;
            BackColor = Color.FromArgb(240, 240, 240);
        }

        public void AddItem(TabbedSelectionItem item)
        {
            var tab = new CheckBox { Appearance = Appearance.Button, Text = item.Text, Image = item.UnselectedImage, ImageAlign = ContentAlignment.MiddleLeft, Dock = DockStyle.Left };
            tab.Width = TextRenderer.MeasureText(item.Text, tab.Font).Width + 24;
            tab.Click += (s, e) => Select(item.Id, true);
            mItems.Add(item);
            mTabs.Add(tab);
            Controls.Add(tab);
            // With left docking, the control brought to the front docks last, so each new tab
            // lands to the right of earlier ones.
            tab.BringToFront();
        }

        public int GetSelectedId()
        {
            return mSelectedId;
        }

        public void Select(int id, bool initiatedByUser)
        {
            mSelectedId = id;
            for (int i = 0; i < mItems.Count; i++)
            {
                mTabs[i].Checked = mItems[i].Id == id;
                mTabs[i].Image = mTabs[i].Checked ? mItems[i].SelectedImage : mItems[i].UnselectedImage;
            }
            // Raised even when the id is unchanged or matches no item, which leaves every tab
            // unchecked.
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(id, initiatedByUser));
        }

        /// <summary>Selects the tab after the selected one, the first after the last.</summary>
        public void SelectNext(bool initiatedByUser)
        {
            int at = mItems.FindIndex(i => i.Id == mSelectedId);
            if (mItems.Count > 0)
                Select(mItems[(at + 1) % mItems.Count].Id, initiatedByUser);
        }
    }
}
