// Stand-in for Infragistics.Win.UltraWinListView (commercial control suite, not available here): UltraListView on ListView.
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
	public class UltraListView : ListView
	{
		UIElementBorderStyle border;

		public UltraListView()
		{
			ViewSettingsDetails = new UltraListViewDetailsSettings(this);
		}

		public new UIElementBorderStyle BorderStyle
		{
			get => border;
			set
			{
				border = value;
				base.BorderStyle = AppearanceMap.Border(value);
			}
		}

		/// <summary>
		/// Hot tracking and these appearances are stored only and never reach the ListView;
		/// Infragistics draws items with them.
		/// </summary>
		public UltraListViewItemSettings ItemSettings { get; } = new UltraListViewItemSettings();
		public UltraListViewDetailsSettings ViewSettingsDetails { get; }
		public ScrollBarLook ScrollBarLook { get; } = new ScrollBarLook();
		public DefaultableBoolean UseFlatMode { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
	}

	public class UltraListViewItemSettings
	{
		public bool HotTracking { get; set; }
		public Appearance HotTrackingAppearance { get; set; } = new Appearance();
		public Appearance SelectedAppearance { get; set; } = new Appearance();
		public Appearance ActiveAppearance { get; set; } = new Appearance();
	}

	public class UltraListViewDetailsSettings
	{
		readonly ListView owner;

		internal UltraListViewDetailsSettings(ListView owner)
		{
			this.owner = owner;
		}

		public HeaderStyle ColumnHeaderStyle { get; set; }
		public bool FullRowSelect { get => owner.FullRowSelect; set => owner.FullRowSelect = value; }
		public Appearance ColumnHeaderAppearance { get; set; } = new Appearance();
	}
}
