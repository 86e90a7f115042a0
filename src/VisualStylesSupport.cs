/*
 * Keeps one shared instance that holds a chosen Office 2007 color scheme and an id that changes
 * with it. It also restyles DotNetBar and Infragistics controls to match the active color tables.
 * Form background and ExplorerBar colors come from the global DotNetBar renderer, and only when
 * that renderer is an Office 2007 renderer. Button, grid, list view and tree colors come from the
 * static Infragistics Office 2007 color table, and the header colors switch on whether the
 * Infragistics scheme is Silver. Each Set method copies colors into the control when it runs, so a
 * control keeps the old colors until its method is called again. The selected and active rows of
 * the grid, list and tree use a stretched background image decoded from an embedded base64 string.
 */
#region Using Directives
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Vision.Util.String;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinEditors;
#endregion

namespace Vision.Forms
{
	/// <summary>
	/// Proporciona elementos necesarios para poder usar los estilos visuales de Office2007 y XP.
	/// </summary>
	public class VisualStylesSupport
	{
		#region Miembros de la Clase

		/// <summary>
		/// Lazily created by DefaultStyle and then reused for every later access, so all callers
		/// share the scheme and id fields below.
		/// </summary>
		static VisualStylesSupport m_oInstance;
		/// <summary>
		/// Set to a fresh Guid when the object is built, so the id is already defined before any
		/// scheme change; it is replaced only when CurrentColorSchema really changes.
		/// </summary>
		Guid m_oCurrentColorSchemaId = Guid.NewGuid();
		/// <summary>
		/// Scheme value kept by this class only. The Set methods below never read it; they read the
		/// Infragistics Office2007ColorTable.ColorScheme instead.
		/// </summary>
		Office2007ColorScheme m_eCurrentColorSchema = Office2007ColorScheme.Black;

		#endregion

		#region Constructores

		private VisualStylesSupport()
		{
		}

		#endregion

		#region Propiedades

		/// <summary>
		/// Propiedad de la Clase.
		/// </summary>
		public static VisualStylesSupport DefaultStyle 
		{
			// The first access builds the instance through the private constructor, and every
			// later access returns that same object.
			get
			{
				if (m_oInstance == null)
				{
					m_oInstance = new VisualStylesSupport();
				}
				return m_oInstance;
			}
		}

		/// <summary>
		/// Propiedad de la Clase.
		/// </summary>
		public Guid CurrentColorSchemaId
		{
			// Read-only. A caller can keep this value and compare it later: a different Guid means
			// CurrentColorSchema was assigned a new scheme in between.
			get{return this.m_oCurrentColorSchemaId;}
		}

		/// <summary>
		/// Propiedad de la Clase.
		/// </summary>
		public Office2007ColorScheme CurrentColorSchema
		{
			get{return this.m_eCurrentColorSchema;}
			// Assigning the value the field already holds does nothing, so the id stays the same
			// and nothing looks changed.
			set
			{
				if (this.m_eCurrentColorSchema != value)
				{
					this.m_eCurrentColorSchema = value;
					// Each real change gets a new id. For example, going from Black to Silver
					// replaces the Guid, while setting Silver again right after leaves it as it
					// is.
					m_oCurrentColorSchemaId = Guid.NewGuid();
				}
			}
		}

		/// <summary>
		/// Propiedad de la Clase.
		/// </summary>
		public Color FormBackColor
		{
			// Passes the global DotNetBar renderer, so the result equals GetFormBackColor(null).
			get {return this.GetFormBackColor(DevComponents.DotNetBar.Rendering.GlobalManager.Renderer);}
		}

		#endregion

		#region Metodos de la Clase

		/// <summary>
		/// Recupera el BackColor aplicable para las formas (Forms)
		/// visualmente acordes al esquema de colores activo.
		/// </summary>
		/// <param name="oRenderer">Visual Renderer</param>
		/// <returns>Un <see cref="System.Drawing.Color"/> conbase en el Renderer.</returns>
		public Color GetFormBackColor(DevComponents.DotNetBar.Rendering.BaseRenderer oRenderer)
		{
			// A null argument is replaced by the global renderer, which may itself be null.
			if (oRenderer == null)
			{
				oRenderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer;
			}
			
			// Fallback result for a null renderer or one that is not an Office 2007 renderer.
			Color oColor = SystemColors.Control;

			// Only an Office2007Renderer exposes a ColorTable. For example, any other renderer
			// type leaves SystemColors.Control as the result.
			if (oRenderer != null && oRenderer is DevComponents.DotNetBar.Rendering.Office2007Renderer)
			{
				oColor = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)oRenderer).ColorTable.Form.BackColor;
			}

			return(oColor);
		}

		/// <summary>
		/// Recupera el Color Table del Renderer de DotNetBar
		/// </summary>
		/// <returns>Un <see cref="DevComponents.DotNetBar.Rendering.Office2007ColorTable"/> conbase en el Renderer actual.</returns>
		public DevComponents.DotNetBar.Rendering.Office2007ColorTable GetDotNetBarColorTable()
		{
			DevComponents.DotNetBar.Rendering.Office2007ColorTable oColorTable = null;
			// Same test as GetFormBackColor: the result is null unless the global renderer is an
			// Office2007Renderer, and callers must handle that null.
			DevComponents.DotNetBar.Rendering.BaseRenderer oRenderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer;
			if (oRenderer != null && oRenderer is DevComponents.DotNetBar.Rendering.Office2007Renderer)
			{
				oColorTable = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)oRenderer).ColorTable;
			}

			return(oColorTable);
		}

		/// <summary>
		/// Configura los colores del control especificado para combinar de forma visual
		/// con el esquema de colores elegido por el usuario
		/// </summary>
		/// <param name="oExplorerBar">Control de Tipo <see cref="DevComponents.DotNetBar.ExplorerBar"/></param>
		public void SetExplorerBarColors(DevComponents.DotNetBar.ExplorerBar oExplorerBar)
		{
			// Reads the global DotNetBar color table. With no Office 2007 renderer the table is
			// null, and the whole method does nothing, not even the final Refresh.
			DevComponents.DotNetBar.Rendering.Office2007ColorTable oColorTable = this.GetDotNetBarColorTable();
			if (oColorTable != null)
			{
				// StockStyle and ThemeAware are assigned only when they differ from the target
				// values, so their setters are not run again when the bar is already set up.
				if (oExplorerBar.StockStyle != DevComponents.DotNetBar.eExplorerBarStockStyle.Office2003)
				{
					oExplorerBar.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2003;
				}
				if (oExplorerBar.ThemeAware)
				{
					oExplorerBar.ThemeAware = false;
				}
				// The bar background uses the gradient start, end and angle of the tab-control
				// background from the DotNetBar table.
				oExplorerBar.ColorScheme.ExplorerBarBackground = oColorTable.TabControl.TabBackground.Start;
				oExplorerBar.ColorScheme.ExplorerBarBackground2 = oColorTable.TabControl.TabBackground.End;
				oExplorerBar.ColorScheme.ExplorerBarBackgroundGradientAngle = oColorTable.TabControl.TabBackground.GradientAngle;

				//Ciclar por las secciones para definir el aspecto de las mismas
				DevComponents.DotNetBar.ExplorerBarGroupItem oGroupItem;
				DevComponents.DotNetBar.ButtonItem oButtonItem;
				// The foreach casts each entry in Groups to ExplorerBarGroupItem, so an entry of
				// any other type throws InvalidCastException.
				foreach (DevComponents.DotNetBar.ExplorerBarGroupItem oGroupItemTemp in oExplorerBar.Groups)
				{
					oGroupItem = oGroupItemTemp;
					oGroupItem.ExpandBackColor = Color.White;
					oGroupItem.ExpandBorderColor = oColorTable.TabControl.Selected.OuterBorder;
					oGroupItem.ExpandForeColor = oColorTable.TabControl.Selected.Text;
					oGroupItem.ExpandHotBackColor = Color.White;
					oGroupItem.ExpandHotBorderColor = oColorTable.TabControl.Selected.OuterBorder;
					oGroupItem.ExpandHotForeColor = oColorTable.TabControl.Selected.OuterBorder;
					oGroupItem.BackStyle.BackColor = oColorTable.TabControl.Selected.TopBackground.Start;
					oGroupItem.BackStyle.TextColor = oColorTable.TabControl.Selected.Text;
					oGroupItem.BackStyle.TextShadowColor = oColorTable.TabControl.Selected.Text;
					// The title blends from the tab background end color into the selected tab top
					// color. The hot title blends from the default tab text color into that same
					// top color.
					oGroupItem.TitleStyle.BackColor = oColorTable.TabControl.TabBackground.End;
					oGroupItem.TitleStyle.BackColor2 = oColorTable.TabControl.Selected.TopBackground.Start;
					oGroupItem.TitleStyle.TextColor = oColorTable.TabControl.Selected.Text;
					oGroupItem.TitleStyle.TextShadowColor = oColorTable.TabControl.Selected.Text;
					oGroupItem.TitleHotStyle.BackColor = oColorTable.TabControl.Default.Text;
					oGroupItem.TitleHotStyle.BackColor2 = oColorTable.TabControl.Selected.TopBackground.Start;
					oGroupItem.TitleHotStyle.TextColor = oColorTable.TabControl.Selected.TopBackground.Start;
					oGroupItem.TitleHotStyle.TextShadowColor = oColorTable.TabControl.Selected.TopBackground.Start;
					foreach (DevComponents.DotNetBar.BaseItem oBaseItem in oGroupItem.SubItems)
					{
						// Only ButtonItem subitems are recolored; other BaseItem kinds keep their
						// own colors.
						if (oBaseItem is DevComponents.DotNetBar.ButtonItem)
						{
							oButtonItem = (DevComponents.DotNetBar.ButtonItem)oBaseItem;
							// Indexes the first entry of ButtonItemColors, so the color table must
							// hold at least one.
							oButtonItem.ForeColor = oColorTable.ButtonItemColors[0].Default.Text;
							oButtonItem.HotForeColor = oColorTable.ButtonItemColors[0].Pressed.Text;
						}
					}
				}
				// Repaints the bar once, after every group and item has been changed.
				oExplorerBar.Refresh();
			}
		}

		/// <summary>
		/// Configura los colores del botón especificado para combinar de forma visual
		/// con el esquema de colores elegido por el usuario
		/// </summary>
		/// <param name="oUltraButton">Control de Tipo <see cref="Infragistics.Win.Misc.UltraButton"/></param>
		public void SetUltraButtonColors(Infragistics.Win.Misc.UltraButton oUltraButton)
		{
			// Unlike the other methods, this does not check any scheme. It copies the current
			// Infragistics Office 2007 colors into the button's own Appearance object.
			oUltraButton.Appearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedGradientLight;
			oUltraButton.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			oUltraButton.Appearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraButton.Appearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedBorderColor;
			oUltraButton.Appearance.BorderColor2 = Infragistics.Win.Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedBorderColor2;
			oUltraButton.Appearance.BorderColor3DBase = Infragistics.Win.Office2007ColorTable.Colors.ButtonGroupBorderInner;
		}

		/// <summary>
		/// Configura los colores de la grilla especificada para combinar de forma visual
		/// con el esquema de colores elegido por el usuario
		/// </summary>
		/// <param name="oUltraGrid">Control de Tipo <see cref="Infragistics.Win.UltraWinGrid.UltraGrid"/></param>
		public void SetUltraGridColors(Infragistics.Win.UltraWinGrid.UltraGrid oUltraGrid)
		{
			// Same as calling the two-argument overload with false, so the alternate row
			// appearance is applied too.
			this.SetUltraGridColors(oUltraGrid, false);
		}

		/// <summary>
		/// Configura los colores de la grilla especificada para combinar de forma visual
		/// con el esquema de colores elegido por el usuario
		/// </summary>
		/// <param name="oUltraGrid">Control de Tipo <see cref="Infragistics.Win.UltraWinGrid.UltraGrid"/></param>
		/// <param name="bOmmitAlternateRow">Si se especifica omite el rowalternate apariencia</param>
		public void SetUltraGridColors(Infragistics.Win.UltraWinGrid.UltraGrid oUltraGrid, bool bOmmitAlternateRow)
		{
			// Reads the Infragistics scheme, not this class's CurrentColorSchema field.
			Office2007ColorScheme eCurrentColorSchema = Office2007ColorTable.ColorScheme;
			// True only for Silver. Black, Blue and any other scheme use the non-Silver colors
			// below.
			bool bIsAquaHeaders = eCurrentColorSchema == Office2007ColorScheme.Silver;

			//Configura las propiedades del Grid
			oUltraGrid.UseOsThemes = DefaultableBoolean.False;
			oUltraGrid.UseFlatMode = DefaultableBoolean.True;
			oUltraGrid.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			oUltraGrid.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			oUltraGrid.DisplayLayout.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			//Estilo de las columnas del grid
			oUltraGrid.DisplayLayout.Override.HeaderStyle = HeaderStyle.Standard;
			oUltraGrid.DisplayLayout.Override.RowSelectorStyle = HeaderStyle.Standard;
			oUltraGrid.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;

			//Apariencias
			Color oClrUndockBorder = Infragistics.Win.Office2007ColorTable.Colors.RoundedFormBorderOuterInactive;
			// Shared fill for band headers, captions, row selectors and the row selector header.
			// For example, Silver picks ApplicationMenuFooterToolGradientDark, and any other
			// scheme picks ApplicationMenuSideStripGradientLight.
			Color oClrAquaColor = bIsAquaHeaders ? Infragistics.Win.Office2007ColorTable.Colors.ApplicationMenuFooterToolGradientDark : Infragistics.Win.Office2007ColorTable.Colors.ApplicationMenuSideStripGradientLight;
			Color oClrColumnHeaderText = Infragistics.Win.Office2007ColorTable.Colors.ButtonForeColor;

			//Establece el estilo del los encabezados de las columnas
			oUltraGrid.DisplayLayout.AddNewBox.Appearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.GroupBoxContentAreaGradientLight;
			oUltraGrid.DisplayLayout.AddNewBox.Appearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.GroupBoxContentAreaGradientDark;
			oUltraGrid.DisplayLayout.AddNewBox.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			oUltraGrid.DisplayLayout.AddNewBox.Appearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.AddNewBox.Appearance.ForeColor = oClrColumnHeaderText;
			oUltraGrid.DisplayLayout.AddNewBox.ButtonAppearance.BackColor2 = Infragistics.Win.Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedGradientLight;
			oUltraGrid.DisplayLayout.AddNewBox.ButtonAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			oUltraGrid.DisplayLayout.AddNewBox.ButtonAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.AddNewBox.ButtonAppearance.BorderColor = Infragistics.Win.Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedBorderColor;
			oUltraGrid.DisplayLayout.AddNewBox.ButtonAppearance.BorderColor2 = Infragistics.Win.Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedBorderColor2;
			oUltraGrid.DisplayLayout.AddNewBox.ButtonAppearance.BorderColor3DBase = Infragistics.Win.Office2007ColorTable.Colors.ButtonGroupBorderInner;

			// Covers only the bands that exist when the method runs. Bands added later do not get
			// this header appearance.
			foreach (Infragistics.Win.UltraWinGrid.UltraGridBand oUltraGridBand in oUltraGrid.DisplayLayout.Bands)
			{
				// Each band gets its own new Appearance object, so a later change to one band's
				// header does not affect the others.
				Infragistics.Win.Appearance oHeaderAppearance = new Infragistics.Win.Appearance();
				oHeaderAppearance.BackColor = oClrAquaColor;
				oHeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
				oHeaderAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
				oUltraGridBand.Header.Appearance = oHeaderAppearance;
			}

			//Color el Caption
			Infragistics.Win.Appearance oCaptionAppearance = new Infragistics.Win.Appearance();
			oCaptionAppearance.BackColor = oClrAquaColor;
			oCaptionAppearance.ForeColor = oClrColumnHeaderText;
			oCaptionAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oCaptionAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.CaptionAppearance = oCaptionAppearance;

			Infragistics.Win.Appearance oCardCaptionAppearance = new Infragistics.Win.Appearance();
			oCardCaptionAppearance.BackColor = oClrAquaColor;
			oCardCaptionAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oCardCaptionAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.Override.CardCaptionAppearance = oCardCaptionAppearance;

			//Color el Caption de la tarjeta cuando esta selecciona
			Infragistics.Win.Appearance oSelectedCardCaptionAppearance = new Infragistics.Win.Appearance();
			// A fixed RGB value, so the selected card caption keeps the same color under every
			// scheme.
			oSelectedCardCaptionAppearance.BackColor = Color.FromArgb(176, 207, 247);
			oSelectedCardCaptionAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oSelectedCardCaptionAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.Override.SelectedCardCaptionAppearance = oSelectedCardCaptionAppearance;

			//Celda
			Infragistics.Win.Appearance oCellAppearance;
			oCellAppearance = new Infragistics.Win.Appearance();
			oCellAppearance.BorderColor = oClrUndockBorder;
			oUltraGrid.DisplayLayout.Override.CellAppearance = oCellAppearance;

			//Celda en modo de edición
			Infragistics.Win.Appearance oEditCellAppearance = new Infragistics.Win.Appearance();
			oEditCellAppearance.BackColor = Color.White;
			oEditCellAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oEditCellAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			// The edit cell always has a white background, with the border and text color of
			// Infragistics editors.
			oEditCellAppearance.BorderColor = Office2007ColorTable.Colors.EditorBorder;
			oEditCellAppearance.ForeColor = Office2007ColorTable.Colors.EditorForeColor;
			oUltraGrid.DisplayLayout.Override.EditCellAppearance = oEditCellAppearance;

			//Header de la columna
			Infragistics.Win.Appearance oHeaderAppearancex = new Infragistics.Win.Appearance();
			oHeaderAppearancex.BackColor = Office2007ColorTable.Colors.EditorActiveBackColor;
			oHeaderAppearancex.BackColor2 = Office2007ColorTable.Colors.ScrollBarThumbHorizontalBackColor;
			oHeaderAppearancex.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			oHeaderAppearancex.BorderColor = oClrUndockBorder;
			oHeaderAppearancex.ForeColor = oClrColumnHeaderText;
			// The stretch margins of 2 pixels on each side go with the Stretched image background
			// style on the next line.
			oHeaderAppearancex.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(2,2,2,2);
			oHeaderAppearancex.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			oUltraGrid.DisplayLayout.Override.HeaderAppearance = oHeaderAppearancex;

			//Header de la columna cuando se pasa el cursor
			Infragistics.Win.Appearance oHeaderHotTrackAppearancex = new Infragistics.Win.Appearance();
			oHeaderHotTrackAppearancex.BackColor = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientDark;
			oHeaderHotTrackAppearancex.BackColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientLight;
			oHeaderHotTrackAppearancex.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			oHeaderHotTrackAppearancex.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oHeaderHotTrackAppearancex.BorderColor = Office2007ColorTable.Colors.ColorBoxHotTrackedBorder1;
			oHeaderHotTrackAppearancex.BorderColor2 = Office2007ColorTable.Colors.ColorBoxHotTrackedBorder2;
			oUltraGrid.DisplayLayout.Override.HotTrackHeaderAppearance = oHeaderHotTrackAppearancex;

			//Apariencia del grid
			Infragistics.Win.Appearance oGridAppearance = new Infragistics.Win.Appearance();
			oGridAppearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;
			oGridAppearance.BorderColor = oClrUndockBorder;
			oGridAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oGridAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oGridAppearance.ForeColor = Office2007ColorTable.Colors.EditorForeColor;
			oUltraGrid.DisplayLayout.Appearance = oGridAppearance;

			//Apariencia del caption de un GroupByBox
			Infragistics.Win.Appearance oGroupByBoxAppearance = new Infragistics.Win.Appearance();
			oGroupByBoxAppearance.BackColor = Color.White;
			oGroupByBoxAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oGroupByBoxAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oGroupByBoxAppearance.ForeColor = oClrColumnHeaderText;
			oUltraGrid.DisplayLayout.GroupByBox.Appearance = oGroupByBoxAppearance;

			Infragistics.Win.Appearance oGroupByBoxPromptAppearance = new Infragistics.Win.Appearance();
			oGroupByBoxPromptAppearance.BackColor = Color.Transparent;
			oGroupByBoxPromptAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oGroupByBoxPromptAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.GroupByBox.PromptAppearance = oGroupByBoxPromptAppearance;


			Infragistics.Win.Appearance oRowAppearance = new Infragistics.Win.Appearance();
			oRowAppearance.BackColor = Color.White;
			oRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oRowAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.Override.RowAppearance = oRowAppearance;

			// When the caller passes true, RowAlternateAppearance is not touched, so whatever the
			// grid already had stays in place.
			if(!bOmmitAlternateRow)
			{
				Infragistics.Win.Appearance oRowAlternateAppearance = new Infragistics.Win.Appearance();
				oRowAlternateAppearance.BackColor = Color.White;
				// A vertical gradient from white to the editor background color, so alternate rows
				// differ from the flat white of normal rows.
				oRowAlternateAppearance.BackColor2 = Office2007ColorTable.Colors.EditorBackColor;
				oRowAlternateAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
				oRowAlternateAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
				oUltraGrid.DisplayLayout.Override.RowAlternateAppearance = oRowAlternateAppearance;
			}

			//Apariencia de una fila seleccionada
			Infragistics.Win.Appearance oSelectedRowAppearance = new Infragistics.Win.Appearance();
			oSelectedRowAppearance.ForeColor = Color.FromArgb(0,69,209);

			// Decodes a new Bitmap on every call, so each grid gets its own image. The image is
			// stretched to fill the selected row.
			oSelectedRowAppearance.ImageBackground = GetImageFromBase64Stream("iVBORw0KGgoAAAANSUhEUgAAAAsAAAAUCAYAAABbLMdoAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAgY0hSTQAAeiYAAICEAAD6AAAAgOgAAHUwAADqYAAAOpgAABdwnLpRPAAAAAlwSFlzAAALEAAACxABrSO9dQAAAHRJREFUOE+V0DsKwmAABOH1/vcRwcLCxsZCsBEsLISAJvFFIj7+jDnCuPB1U+2E0hM7vi1W+NRYGd4nrAyvCivlecRK6Q/jIU5Kt8cK9RTrz7iZgRSa+Rg7oV1ghcsSK1xXWOG2xgr3DVZ4bLFCt8MK5Yz1A2C9F0VdpFxwAAAAAElFTkSuQmCC");
			oSelectedRowAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			oSelectedRowAppearance.ForeColor = Office2007ColorTable.Colors.EditorForeColor;
			oUltraGrid.DisplayLayout.Override.SelectedRowAppearance = oSelectedRowAppearance;

			//Apariencia de una fila activa
			Infragistics.Win.Appearance oActiveRowAppearance = new Infragistics.Win.Appearance();

			// The active row uses flat colors with no image. The selected row above uses the
			// stretched image instead.
			oActiveRowAppearance.BackColor = Office2007ColorTable.Colors.DockManagerCaptionInactiveGradientDark;
			oActiveRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oActiveRowAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oActiveRowAppearance.ForeColor = Infragistics.Win.Office2007ColorTable.Colors.MainMenuToolForecolor;
			oUltraGrid.DisplayLayout.Override.ActiveRowAppearance = oActiveRowAppearance;

			//Marca de selección para un registro
			Infragistics.Win.Appearance oRowSelectorAppearance = new Infragistics.Win.Appearance();
			// The row selectors share the header fill and text color, so they match the band
			// headers.
			oRowSelectorAppearance.BackColor = oClrAquaColor;
			oRowSelectorAppearance.BorderColor = oClrUndockBorder;
			oRowSelectorAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oRowSelectorAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oRowSelectorAppearance.ForeColor = oClrColumnHeaderText;
			oUltraGrid.DisplayLayout.Override.RowSelectorAppearance = oRowSelectorAppearance;

			Infragistics.Win.Appearance oHotTrackRowSelectorAppearance = new Infragistics.Win.Appearance();
			oHotTrackRowSelectorAppearance.BackColor = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientDark;
			oHotTrackRowSelectorAppearance.BackColor2 = Office2007ColorTable.Colors.PagerButtonHotTrackedGradientLight;
			oHotTrackRowSelectorAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			oHotTrackRowSelectorAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			oUltraGrid.DisplayLayout.Override.HotTrackRowSelectorAppearance = oHotTrackRowSelectorAppearance;

			Infragistics.Win.Appearance oRowSelectorHeaderAppearance = new Infragistics.Win.Appearance();
			oRowSelectorHeaderAppearance.BackColor = oClrAquaColor;
			oRowSelectorHeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oRowSelectorHeaderAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			// A transparent border on the row selector header removes its visible outline.
			oRowSelectorHeaderAppearance.BorderColor = Color.Transparent;
			oUltraGrid.DisplayLayout.Override.RowSelectorHeaderAppearance = oRowSelectorHeaderAppearance;
		}

        /// <summary>
        /// Configura los colores del control ListView especificado para combinar de forma visual
        /// con el esquema de colores elegido por el usuario
        /// </summary>
        /// <param name="oUltraListView">Control de Tipo <see cref="Infragistics.Win.UltraWinListView.UltraListView"/></param>
        public void SetUltraListViewColors(Infragistics.Win.UltraWinListView.UltraListView oUltraListView)
        {
            // Same Silver test as in SetUltraGridColors, based on the Infragistics scheme.
            Office2007ColorScheme eCurrentColorSchema = Office2007ColorTable.ColorScheme;
            bool bIsAquaHeaders = eCurrentColorSchema == Office2007ColorScheme.Silver;

            oUltraListView.BorderStyle = UIElementBorderStyle.Solid;
            oUltraListView.ItemSettings.HotTracking = true;
            oUltraListView.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
            oUltraListView.UseFlatMode = DefaultableBoolean.True;
            // Unlike the grid, which turns OS themes off, the list view sets UseOsThemes to True
            // and uses XP-themed column headers.
            oUltraListView.UseOsThemes = DefaultableBoolean.True;
            oUltraListView.ViewSettingsDetails.ColumnHeaderStyle = HeaderStyle.XPThemed;
            oUltraListView.ViewSettingsDetails.FullRowSelect = true;

            //Apariencia del header
            Infragistics.Win.Appearance oColumnHeaderAppearance = new Infragistics.Win.Appearance();
            // Silver uses the menu icon area gradient colors, and any other scheme uses the menu
            // expand button gradient colors, as a vertical blend.
            oColumnHeaderAppearance.BackColor = bIsAquaHeaders ? Infragistics.Win.Office2007ColorTable.Colors.MenuIconAreaExpandedGradientLight : Infragistics.Win.Office2007ColorTable.Colors.MenuExpandButtonGradientLight;
            oColumnHeaderAppearance.BackColor2 = bIsAquaHeaders ? Infragistics.Win.Office2007ColorTable.Colors.MenuIconAreaExpandedGradientDark : Infragistics.Win.Office2007ColorTable.Colors.MenuExpandButtonGradientDark;
            oColumnHeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            oColumnHeaderAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;            
            oColumnHeaderAppearance.BorderColor3DBase = Office2007ColorTable.Colors.PopupMenuScrollItemBorder;
            oColumnHeaderAppearance.ForeColor = Office2007ColorTable.Colors.ButtonForeColor;
            oUltraListView.ViewSettingsDetails.ColumnHeaderAppearance = oColumnHeaderAppearance;

            //Apariencia de el control cuando suceda el efecto HotTracking
            Infragistics.Win.Appearance oHotTrackingOfficeStyleAppearance = new Infragistics.Win.Appearance();
            // This appearance is filled in but never assigned to a list view property.
            oHotTrackingOfficeStyleAppearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.DockManagerCaptionInactiveGradientDark;
            oHotTrackingOfficeStyleAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            oHotTrackingOfficeStyleAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;            
            oHotTrackingOfficeStyleAppearance.ForeColor = Infragistics.Win.Office2007ColorTable.Colors.MainMenuToolForecolor;


            //Apariencia del check
            Infragistics.Win.Appearance oCheckAppearance = new Infragistics.Win.Appearance();
            // Both back colors are the same editor color, so the Rectangular gradient paints as
            // one flat color on hot-tracked items.
            oCheckAppearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;
            oCheckAppearance.BackColor2 = Office2007ColorTable.Colors.EditorBackColor;
            oCheckAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Rectangular;
            oCheckAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            oUltraListView.ItemSettings.HotTrackingAppearance = oCheckAppearance;

            Infragistics.Win.Appearance oRowAppearance = new Infragistics.Win.Appearance();
            oRowAppearance.ForeColor = Color.FromArgb(0,69,209);

            // A new decoded Bitmap, stretched to fill the selected item background.
            oRowAppearance.ImageBackground = GetImageFromBase64Stream("iVBORw0KGgoAAAANSUhEUgAAAAsAAAAUCAYAAABbLMdoAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAgY0hSTQAAeiYAAICEAAD6AAAAgOgAAHUwAADqYAAAOpgAABdwnLpRPAAAAAlwSFlzAAALEAAACxABrSO9dQAAAHRJREFUOE+V0DsKwmAABOH1/vcRwcLCxsZCsBEsLISAJvFFIj7+jDnCuPB1U+2E0hM7vi1W+NRYGd4nrAyvCivlecRK6Q/jIU5Kt8cK9RTrz7iZgRSa+Rg7oV1ghcsSK1xXWOG2xgr3DVZ4bLFCt8MK5Yz1A2C9F0VdpFxwAAAAAElFTkSuQmCC");
            oRowAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            oRowAppearance.ForeColor = Office2007ColorTable.Colors.EditorForeColor;
            // The same Appearance instance is also assigned to ActiveAppearance on the next line,
            // so editing one later changes both.
            oUltraListView.ItemSettings.SelectedAppearance = oRowAppearance;

            //Apariencia del Item activo
            oUltraListView.ItemSettings.ActiveAppearance = oRowAppearance;
        }

		/// <summary>
		/// Configura los colores del control Tree especificado para combinar de forma visual
		/// con el esquema de colores elegido por el usuario
		/// </summary>
		/// <param name="oUltraTree">Control de Tipo <see cref="Infragistics.Win.UltraWinTree.UltraTree"/></param>
		public void SetUltraTreeColors(Infragistics.Win.UltraWinTree.UltraTree oUltraTree)
		{
			// Same Silver header choice as the list view. The tree also uses solid borders, hot
			// tracking, Office 2007 scroll bars and OS themes.
			Office2007ColorScheme eCurrentColorSchema = Office2007ColorTable.ColorScheme;
			bool bIsAquaHeaders = eCurrentColorSchema == Office2007ColorScheme.Silver;

			oUltraTree.BorderStyle = UIElementBorderStyle.Solid;
			// The tree border takes the pressed-button border color also used by
			// SetUltraButtonColors.
			oUltraTree.Appearance.BorderColor = Office2007ColorTable.Colors.PopupRibbonGroupButtonPressedBorderColor;
			oUltraTree.Override.HotTracking = DefaultableBoolean.True;
			oUltraTree.ScrollBarLook.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Office2007;
			oUltraTree.UseFlatMode = DefaultableBoolean.True;
			oUltraTree.UseOsThemes = DefaultableBoolean.True;

			//Apariencia del Header de la Columna
			Infragistics.Win.Appearance oHeaderAppearance = new Infragistics.Win.Appearance();
			oHeaderAppearance.BackColor = bIsAquaHeaders ? Infragistics.Win.Office2007ColorTable.Colors.MenuIconAreaExpandedGradientLight : Infragistics.Win.Office2007ColorTable.Colors.MenuExpandButtonGradientLight;
			oHeaderAppearance.BackColor2 = bIsAquaHeaders ? Infragistics.Win.Office2007ColorTable.Colors.MenuIconAreaExpandedGradientDark : Infragistics.Win.Office2007ColorTable.Colors.MenuExpandButtonGradientDark;
			oHeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			oHeaderAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;            
			oHeaderAppearance.BorderColor3DBase = Office2007ColorTable.Colors.PopupMenuScrollItemBorder;
			oHeaderAppearance.ForeColor = Office2007ColorTable.Colors.ButtonForeColor;
			oUltraTree.ColumnSettings.ColumnHeaderAppearance = oHeaderAppearance;

			//Apariencia del hottracking
			Infragistics.Win.Appearance oHotTrackingOfficeStyleAppearance = new Infragistics.Win.Appearance();
			// This appearance is filled in but never assigned to a tree property.
			oHotTrackingOfficeStyleAppearance.BackColor = Infragistics.Win.Office2007ColorTable.Colors.DockManagerCaptionInactiveGradientDark;
			oHotTrackingOfficeStyleAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.None;
			oHotTrackingOfficeStyleAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;            
			oHotTrackingOfficeStyleAppearance.ForeColor = Infragistics.Win.Office2007ColorTable.Colors.MainMenuToolForecolor;

			//Apariencia del check
			Infragistics.Win.Appearance oCheckAppearance = new Infragistics.Win.Appearance();
			oCheckAppearance.BackColor = Office2007ColorTable.Colors.EditorBackColor;
			oCheckAppearance.BackColor2 = Office2007ColorTable.Colors.EditorBackColor;
			oCheckAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Rectangular;
			oCheckAppearance.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
			// Hot-tracked nodes get the flat editor-colored appearance, because both back colors
			// are equal under the Rectangular gradient.
			oUltraTree.Override.HotTrackingNodeAppearance = oCheckAppearance;

			Infragistics.Win.Appearance oRowAppearance = new Infragistics.Win.Appearance();
			oRowAppearance.ForeColor = Color.FromArgb(0,69,209);

			// A new decoded Bitmap for this tree, stretched to fill the selected node background.
			oRowAppearance.ImageBackground = GetImageFromBase64Stream("iVBORw0KGgoAAAANSUhEUgAAAAsAAAAUCAYAAABbLMdoAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAgY0hSTQAAeiYAAICEAAD6AAAAgOgAAHUwAADqYAAAOpgAABdwnLpRPAAAAAlwSFlzAAALEAAACxABrSO9dQAAAHRJREFUOE+V0DsKwmAABOH1/vcRwcLCxsZCsBEsLISAJvFFIj7+jDnCuPB1U+2E0hM7vi1W+NRYGd4nrAyvCivlecRK6Q/jIU5Kt8cK9RTrz7iZgRSa+Rg7oV1ghcsSK1xXWOG2xgr3DVZ4bLFCt8MK5Yz1A2C9F0VdpFxwAAAAAElFTkSuQmCC");
			oRowAppearance.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			oRowAppearance.ForeColor = Office2007ColorTable.Colors.EditorForeColor;
			// The same Appearance instance is also assigned to ActiveNodeAppearance on the next
			// line, so selected and active nodes always look the same.
			oUltraTree.Override.SelectedNodeAppearance = oRowAppearance;

			//Apariencia de un nodo activo
			oUltraTree.Override.ActiveNodeAppearance = oRowAppearance;
		}

		/// <summary>
		/// Recupera la imagen apartir de una cadena en base64
		/// </summary>
		/// <param name="sBase64">cadena en base64 de la imagen</param>
		/// <returns>la imagen a recuperar</returns>
		private static System.Drawing.Image GetImageFromBase64Stream(string sBase64)
		{
			// Throws FormatException if the text is not valid base64.
			byte[] abStream = System.Convert.FromBase64String(sBase64);
			// The stream wraps the decoded byte array directly and stays referenced by the Bitmap
			// built from it. A Bitmap loaded from a stream needs that stream for as long as the
			// image is used.
			MemoryStream oStream = new MemoryStream(abStream, true);
			// The constructor throws ArgumentException if the bytes are not an image format that
			// GDI+ can read.
			return new Bitmap(oStream);
		}

		#endregion
	}
}
