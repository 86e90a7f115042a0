// Stand-in for Infragistics.Win.UltraWinTabControl (commercial control suite, not available here):
// UltraTabControl on TabControl; its Tabs (UltraTab) decide which UltraTabPageControl pages it shows.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public enum ViewStyle { Default, VisualStudio2005 }
	public enum UltraTabControlStyle { Default, Wizard }

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	/// <summary>
	/// Carries no data here; the Infragistics args expose the newly selected and the previously
	/// selected tab.
	/// </summary>
	public class SelectedTabChangedEventArgs : EventArgs
	{
	}

	public class UltraTabPageControl : TabPage
	{
	}

	// Held by the tab control; not shown.
	public class UltraTabSharedControlsPage : Panel
	{
	}

	public class UltraTab
	{
		UltraTabPageControl page;
		string text;

		internal UltraTabControl Owner { get; set; }
		public object Tag { get; set; }

		public UltraTabPageControl TabPage
		{
			get => page;
			set
			{
				page = value;
				if (page != null && text != null)
				{
					page.Text = text;
				}
				Owner?.Sync();
			}
		}

		public string Text
		{
			get => text;
			set
			{
				text = value;
				if (page != null)
				{
					page.Text = value;
				}
			}
		}

		public bool Selected
		{
			get => Owner != null && Owner.SelectedTab == this;
			set
			{
				if (value && Owner != null)
				{
					Owner.SelectedTab = this;
				}
			}
		}
	}

	public class UltraTabControl : TabControl, ISupportInitialize
	{
		UltraTabControlStyle style;

		public UltraTabControl()
		{
			Tabs = new TabList(this);
		}

		public TabList Tabs { get; }
		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
		/// <summary>
		/// Stored only, as are UseOsThemes and ViewStyle: TabControl draws the tabs whatever their
		/// values, unlike Infragistics, which draws them by these settings.
		/// </summary>
		public UIElementButtonStyle TabButtonStyle { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
		public ViewStyle ViewStyle { get; set; }
		public event SelectedTabChangedEventHandler SelectedTabChanged;

		// The wizard style shows no tab headers: the page covers the whole control.
		public UltraTabControlStyle Style
		{
			get => style;
			set
			{
				style = value;
				PerformLayout();
			}
		}

		public override Rectangle DisplayRectangle => style == UltraTabControlStyle.Wizard ? ClientRectangle : base.DisplayRectangle;

		public new UltraTab SelectedTab
		{
			get => Tabs.FirstOrDefault(t => t.TabPage != null && t.TabPage == base.SelectedTab);
			set
			{
				if (value?.TabPage != null)
				{
					base.SelectedTab = value.TabPage;
				}
			}
		}

		public UltraTab TabFromPoint(Point point)
		{
			for (int i = 0; i < TabCount; i++)
			{
				if (GetTabRect(i).Contains(point))
				{
					return Tabs.FirstOrDefault(t => t.TabPage == TabPages[i]);
				}
			}
			return null;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (base.SelectedTab != null)
			{
				base.SelectedTab.Enabled = true;
			}
			SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs());
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new PageCollection(this);
		}

		bool Wanted(Control c) => Tabs != null && Tabs.Any(t => t.TabPage == c);

		// Shows the pages of Tabs, in order, and no others.
		internal void Sync()
		{
			TabPage before = base.SelectedTab;
			TabPage[] want = Tabs.Where(t => t.TabPage != null).Select(t => (TabPage)t.TabPage).ToArray();
			foreach (TabPage p in TabPages.Cast<TabPage>().Where(p => !want.Contains(p)).ToArray())
			{
				TabPages.Remove(p);
			}
			for (int i = 0; i < want.Length; i++)
			{
				if (i >= TabPages.Count || TabPages[i] != want[i])
				{
					TabPages.Remove(want[i]);
					TabPages.Insert(i, want[i]);
				}
			}
			// Mono does not show the page that becomes selected when the selected one goes: select it anew.
			if (before != null && !TabPages.Contains(before) && SelectedIndex >= 0)
			{
				int index = SelectedIndex;
				SelectedIndex = -1;
				SelectedIndex = index;
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		// Pages and the shared page added by designer code wait for their UltraTab instead of becoming tabs.
		class PageCollection : TabControl.ControlCollection
		{
			readonly UltraTabControl owner;

			public PageCollection(UltraTabControl owner) : base(owner)
			{
				this.owner = owner;
			}

			public override void Add(Control value)
			{
				if (value is TabPage && owner.Wanted(value))
				{
					base.Add(value);
				}
			}
		}

		public class TabList : Collection<UltraTab>
		{
			readonly UltraTabControl owner;

			internal TabList(UltraTabControl owner)
			{
				this.owner = owner;
			}

			public UltraTab Add()
			{
				UltraTab t = new UltraTab();
				Add(t);
				return t;
			}

			public void AddRange(UltraTab[] tabs)
			{
				foreach (UltraTab t in tabs)
				{
					Add(t);
				}
			}

			protected override void InsertItem(int index, UltraTab item)
			{
				base.InsertItem(index, item);
				item.Owner = owner;
				owner.Sync();
			}

			protected override void RemoveItem(int index)
			{
				this[index].Owner = null;
				base.RemoveItem(index);
				owner.Sync();
			}
		}
	}
}
