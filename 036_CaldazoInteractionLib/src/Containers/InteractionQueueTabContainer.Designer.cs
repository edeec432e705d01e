using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Caldazo.Interaction.Lib.Interaction.Attributes;
using TalnoZa;
using Caldazo.Interaction.Lib.Interaction.Items;
using Caldazo.Interaction.Lib.Interaction.Queues;


namespace Caldazo.Interaction.Lib.Containers
{
    public class InteractionQueueTabContainer : InteractionQueueContainer
    {
        private EventHandler _TabSelectedIndexChanged;
        public event EventHandler TabSelectedIndexChanged
        {
            add { _TabSelectedIndexChanged += value; }
            remove { _TabSelectedIndexChanged -= value; }
        }

        private IContainer components = null;
        private TabExControl tabControl;

        public InteractionQueueTabContainer()
        {
            InitializeComponent();
            tabControl.SelectedIndexChanged += _TabSelectedIndexChanged;
        }

        public override InteractionQueue InteractionQueue
        {
            get
            {
                return base.InteractionQueue;
            }
            set
            {
                base.InteractionQueue = value;

                // The tabs are those of the queue now shown; a container may be emptied (null).
                tabControl.Items.Clear();
                if (value == null)
                    return;

                var items = InteractionQueue.InputItems.Select(item => item.Items).Cast<IEnumerable<InteractionItem>>().Aggregate(Enumerable.Empty<InteractionItem>(), (a,b) => a.Union(b)).ToArray();

                var itemTypes = items.Where(x => x.GetType().GetCustomAttributes(typeof(ItemCategoryAttribute), false).Any()).Select(x => x.GetType());

                var itemTabs = itemTypes.Select(x => new ItemTab { Type = x, Attr = (ItemCategoryAttribute)x.GetCustomAttributes(typeof(ItemCategoryAttribute), false).First() }).ToList();

                var itemTabsByCategory = new List<ItemTab>();

                itemTabs.ForEach(item => item.Attr.Name.Split(';').ToList().ForEach(name => itemTabsByCategory.Add(new ItemTab { Type = item.Type, Attr = new ItemCategoryAttribute(name, item.Attr.Index)})));

                var itemTabsLookup = itemTabsByCategory.ToLookup(x => x.Attr.Name);

                var categoryNames = itemTabsByCategory.OrderBy(x => x.Attr.Index).Select(x => x.Attr.Name).Distinct().ToList();
                
                foreach (var categoryName in categoryNames)
                {
                    var tabExItem = new TabExItem(categoryName, "");
                    var itemTypesInTab = itemTabsLookup.First(x => x.Key == categoryName).OrderBy(x => x.Attr.Index).Select(x => x.Type).ToArray();
                    tabExItem.Tag = itemTypesInTab;
                    tabControl.Items.Add(tabExItem);
                }

                if (tabControl.SelectedIndex == -1 && tabControl.Items.Count > 0)
                {
                    tabControl.SelectedIndex = 0;
                }

                RefreshSelectedTab();
            }
        }

        public void RefreshSelectedTab()
        {
            if (tabControl.SelectedIndex != -1)
            {
                var tabItem = tabControl.Items[tabControl.SelectedIndex];

                InteractionQueue.CurrentTabName = tabItem.Title;
                InteractionQueue.UpdateVisibleItems();

                var itemTypes = (Type[])tabItem.Tag;

                var itemsToHide = InteractionQueue.Items.Where(x => !itemTypes.Contains(x.GetType()));
                var itemsToShow = InteractionQueue.Items.Where(x => itemTypes.Contains(x.GetType()));

                foreach (var item in itemsToHide)
                {
                    item.Visible = false;
                }
                foreach (var item in itemsToShow)
                {
                    item.Visible = true;
                }

                InteractionQueue.Invalidate();
            }
        }
        
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSelectedTab();

            if (_TabSelectedIndexChanged != null)
                _TabSelectedIndexChanged(sender, e);

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.tabControl = new TabExControl();
            this.SuspendLayout();
            // 
            // panelContainer
            // 
            this.panelContainer.Location = new System.Drawing.Point(0, 81);
            this.panelContainer.Size = new System.Drawing.Size(844, 410);
            // 
            // tabControl
            // 

            this.tabControl.BackColor = System.Drawing.Color.White;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point(0, 27);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = -1;
            this.tabControl.Size = new System.Drawing.Size(844, 54);
            this.tabControl.TabIndex = 18;
            this.tabControl.Text = "tabExControl1";

            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // InteractionQueueTabContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl);
            this.Name = "InteractionQueueTabContainer";
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.panelContainer, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    public class ItemTab
    {
        public Type Type { get; set; }
        public ItemCategoryAttribute Attr { get; set; }
    }
}
