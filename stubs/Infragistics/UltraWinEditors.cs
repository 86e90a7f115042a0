// Stand-in for Infragistics.Win.UltraWinEditors (commercial control suite, not available here):
// UltraTextEditor (a text box with clickable ButtonsRight), EditorButton, UltraOptionSet (radio buttons),
// UltraCheckEditor on CheckBox, UltraComboEditor on ComboBox, UltraPictureBox on PictureBox.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

	public class EditorButtonEventArgs : EventArgs
	{
		public EditorButtonEventArgs(EditorButton button)
		{
			Button = button;
		}

		public EditorButton Button { get; }
	}

	// A small button shown at the right of the editor it is added to.
	public class EditorButton
	{
		internal readonly Button Ctl = new Button { TabStop = false, Text = "..." };
		readonly AppearanceMap m;

		public EditorButton()
		{
			m = new AppearanceMap(() =>
			{
				Appearance.ApplyTo(Ctl);
				Ctl.Text = Ctl.Image == null ? "..." : "";
			});
			Ctl.Click += (s, e) => Click?.Invoke(this, new EditorButtonEventArgs(this));
		}

		public object Tag { get; set; }
		public Appearance Appearance { get => m.G(); set => m.S(value); }
		public event EditorButtonEventHandler Click;
	}

	// A bordered box holding a borderless TextBox and, at its right, the ButtonsRight buttons.
	public class UltraTextEditor : Control, ISupportInitialize
	{
		readonly TextBox tb = new EmbeddableTextBoxWithUIPermissions { BorderStyle = BorderStyle.None };

		public UltraTextEditor()
		{
			ButtonsRight = new ButtonList(this);
			BackColor = SystemColors.Window;
			Size = new Size(100, 21);
			Controls.Add(tb);
			tb.TextChanged += (s, e) => OnTextChanged(e);
			tb.KeyDown += (s, e) => OnKeyDown(e);
			tb.KeyUp += (s, e) => OnKeyUp(e);
			tb.KeyPress += (s, e) => OnKeyPress(e);
		}

		public ButtonList ButtonsRight { get; }
		public override string Text { get => tb.Text; set => tb.Text = value; }
		public bool Multiline
		{
			get => tb.Multiline;
			set
			{
				tb.Multiline = value;
				PerformLayout();
			}
		}

		public ScrollBars Scrollbars { get => tb.ScrollBars; set => tb.ScrollBars = value; }
		/// <summary>
		/// AlwaysInEditMode, DisplayStyle and UseOsThemes are stored only and nothing here reads
		/// them, whereas the look and edit behaviour of the Infragistics editor depend on them.
		/// </summary>
		public bool AlwaysInEditMode { get; set; }
		public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }

		public bool ReadOnly
		{
			get => tb.ReadOnly;
			set
			{
				tb.ReadOnly = value;
				BackColor = value ? SystemColors.Control : SystemColors.Window;
				tb.BackColor = BackColor;
			}
		}

		public void Select(int start, int length)
		{
			tb.Select(start, length);
		}

		public void ScrollToCaret()
		{
			tb.ScrollToCaret();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			int right = Width - 1;
			foreach (EditorButton b in ButtonsRight)
			{
				right -= 20;
				b.Ctl.SetBounds(right, 1, 20, Height - 2);
			}
			tb.SetBounds(3, 3, Math.Max(0, right - 4), Math.Max(0, Height - 5));
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			tb.Focus();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		// Named as the vendor's inner box, which HelpEditor skips by type name.
		class EmbeddableTextBoxWithUIPermissions : TextBox
		{
		}

		public class ButtonList : Collection<EditorButton>
		{
			readonly UltraTextEditor owner;

			internal ButtonList(UltraTextEditor owner)
			{
				this.owner = owner;
			}

			protected override void InsertItem(int index, EditorButton item)
			{
				base.InsertItem(index, item);
				owner.Controls.Add(item.Ctl);
				owner.PerformLayout();
			}
		}
	}

	// ValueListItems shown as radio buttons, side by side, wrapping when the box is narrow.
	public class UltraOptionSet : FlowLayoutPanel, ISupportInitialize
	{
		int index = -1;
		UIElementBorderStyle border;

		public UltraOptionSet()
		{
			Items = new ItemList(this);
		}

		public ItemList Items { get; }

		public new UIElementBorderStyle BorderStyle
		{
			get => border;
			set
			{
				border = value;
				base.BorderStyle = AppearanceMap.Border(value);
			}
		}

		public int CheckedIndex
		{
			get => index;
			set
			{
				index = value;
				for (int i = 0; i < Controls.Count; i++)
				{
					((RadioButton)Controls[i]).Checked = i == value;
				}
			}
		}

		void Rebuild()
		{
			while (Controls.Count > 0)
			{
				Controls[0].Dispose();
			}
			foreach (ValueListItem item in Items)
			{
				RadioButton r = new RadioButton { AutoSize = true, Text = item.DisplayText ?? Convert.ToString(item.DataValue) };
				r.CheckedChanged += (s, e) =>
				{
					if (r.Checked)
					{
						index = Controls.IndexOf(r);
					}
				};
				Controls.Add(r);
			}
			CheckedIndex = index;
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		public class ItemList : Collection<ValueListItem>
		{
			readonly UltraOptionSet owner;

			internal ItemList(UltraOptionSet owner)
			{
				this.owner = owner;
			}

			public void AddRange(ValueListItem[] items)
			{
				foreach (ValueListItem item in items)
				{
					base.InsertItem(Count, item);
				}
				owner.Rebuild();
			}

			protected override void InsertItem(int index, ValueListItem item)
			{
				base.InsertItem(index, item);
				owner.Rebuild();
			}
		}
	}

	public class UltraCheckEditor : CheckBox
	{
		/// <summary>
		/// Stored only: WinForms draws the box whatever the glyph style, unlike Infragistics, which
		/// picks the check glyph from it.
		/// </summary>
		public GlyphStyle GlyphStyle { get; set; }
	}

	public class UltraComboEditor : ComboBox
	{
	}

	public class UltraPictureBox : PictureBox
	{
		public UltraPictureBox()
		{
			SizeMode = PictureBoxSizeMode.Zoom;
		}

		public Color BorderShadowColor { get; set; }
		public new object Image { get => base.Image; set => base.Image = value as Image; }
	}
}
