// Stand-in for Infragistics.Win.UltraWinTree (commercial control suite, not available here): UltraTree on TreeView.
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	public class UltraTree : TreeView
	{
		readonly AppearanceMap m;
		UIElementBorderStyle border;

		public UltraTree()
		{
			m = new AppearanceMap(() => Appearance.ApplyTo(this));
			Override = new UltraTreeOverride(this);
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

		public Appearance Appearance { get => m.G(); set => m.S(value); }
		public UltraTreeOverride Override { get; }
		public UltraTreeColumnSettings ColumnSettings { get; } = new UltraTreeColumnSettings();
		public ScrollBarLook ScrollBarLook { get; } = new ScrollBarLook();
		public DefaultableBoolean UseFlatMode { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }
	}

	public class UltraTreeOverride
	{
		readonly TreeView owner;

		internal UltraTreeOverride(TreeView owner)
		{
			this.owner = owner;
		}

		public DefaultableBoolean HotTracking
		{
			get => owner.HotTracking ? DefaultableBoolean.True : DefaultableBoolean.False;
			set => owner.HotTracking = value == DefaultableBoolean.True;
		}

		/// <summary>
		/// Stored only, as are the column header settings: TreeView draws nodes without them,
		/// unlike Infragistics.
		/// </summary>
		public Appearance HotTrackingNodeAppearance { get; set; } = new Appearance();
		public Appearance SelectedNodeAppearance { get; set; } = new Appearance();
		public Appearance ActiveNodeAppearance { get; set; } = new Appearance();
	}

	public class UltraTreeColumnSettings
	{
		public Appearance ColumnHeaderAppearance { get; set; } = new Appearance();
	}
}
