/*
 * Edits the help entries of one form inside a help XML file that has a Modules element, with one
 * child element per namespace and, under each, one element per form. On load the file is parsed
 * into an XmlDocument, the matching module and form nodes are cached in fields, and the form's
 * control rows are read into a DataSet shown in a grid. Controls on the live form but absent from
 * the XML are added with HelpId 0, while XML rows whose control no longer exists get a negated
 * HelpId. Saving writes the text boxes back to attributes, replaces the form node's content with
 * the DataSet's XML, saves the file and reloads everything. Separate buttons turn the document
 * into #define lines for a map file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;

using DevComponents.DotNetBar;

using Infragistics.Win.UltraWinGrid;

using System.Data;

namespace Vision.Forms
{
  /// <summary>
  /// Form that is used to edit the HELP XML Files
  /// </summary>
	public class HelpEditor : Office2007Form
	{
    /// <summary>
    /// Separators for the map file lines built by GenerateFormMap.
    /// </summary>
    private const string TAB = "\t";
    private const string CRLF = "\r\n";

    /// <summary>
    /// Pieces of map lines and paths: DEFINE starts each map line, SLASHS prefixes the XPath
    /// searches, UNDERS joins nested control names and module parts, and DOT is replaced by UNDERS
    /// in module names.
    /// </summary>
    private const string DEFINE = "#define";
    private const string SLASHS = "//";
    private const string UNDERS = "_";
    private const string DOT = ".";

    /// <summary>
    /// FORM names both the DataSet and the root element of its XML, and CONTROLS names the table
    /// and each row element, so the form node's saved content is a Form element holding one
    /// Controls element per row.
    /// </summary>
    private const string FORM = "Form";
    private const string MODULES = "Modules";
    private const string CONTROLS = "Controls";

    /// <summary>
    /// Attribute names read from and written to the Modules, module and form elements; HELPID is
    /// also a column name.
    /// </summary>
    private const string HELPID = "HelpId";
    private const string HELPFILE = "HelpFile";

    /// <summary>
    /// Column names of the Controls table; Name is its primary key and, with Text, is read-only in
    /// the grid.
    /// </summary>
    private const string NAME = "Name";
    private const string TEXT = "Text";
    private const string NOTES = "Notes";

    /// <summary>
    /// Set once in the constructor: the edited form's Name, its type's namespace used as the module
    /// element name, and the help file path used for every load and save.
    /// </summary>
    private string prvStrFormName;
    private string prvStrModuleName;
    private string prvStrPathHelpFile;

    /// <summary>
    /// Working copy of the form's control rows, bound to grdXML; it is cleared and refilled on each
    /// reload while keeping the schema built in HelpEditor_Load.
    /// </summary>
    private DataSet prvDsForm;
    private HelpForm prvForm;

    /// <summary>
    /// The loaded help document and the three nodes found in it; each node stays null when missing,
    /// and cmdSave_Click creates the module and form nodes when they are absent.
    /// </summary>
    private XmlDocument prvXmlHelp;
    private XmlNode prvXmlModules;
    private XmlNode prvXmlModule;
    private XmlNode prvXmlFormName;

    private Infragistics.Win.Misc.UltraLabel ultraLabel1;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private Infragistics.Win.UltraWinGrid.UltraGrid grdXML;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.RichTextBox txtAllXML;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.TextBox txtMapFile;
    private Infragistics.Win.Misc.UltraButton cmdRenumerar;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtIdForm;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtIdModule;
    private Infragistics.Win.Misc.UltraLabel ultraLabel5;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFileModule;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFileDefault;
    private Infragistics.Win.Misc.UltraButton cmdSave;
    private Infragistics.Win.Misc.UltraLabel lblForm;
    private Infragistics.Win.Misc.UltraLabel lblModule;
    private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    private Infragistics.Win.Misc.UltraLabel ultraLabel6;
    private Infragistics.Win.Misc.UltraLabel ultraLabel7;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtIdDefault;
    private Infragistics.Win.Misc.UltraButton cmdGenerateFullMap;
    private Infragistics.Win.Misc.UltraButton cmdGenerateFormMap;
    private System.ComponentModel.Container components;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="frm"></param>
    /// <param name="strPathHelpFile"></param>
    public HelpEditor(HelpForm frm, string strPathHelpFile)
    {
      // The controls are built first; the fields set below are only read later, by HelpEditor_Load
      // and the button handlers.
      InitializeComponent();

      prvForm = frm;
      prvStrFormName = frm.Name;
      // The namespace of the form's runtime type becomes the module element name; dots are kept in
      // the XML and only the map output turns them into underscores.
      prvStrModuleName = frm.GetType().Namespace;
      prvStrPathHelpFile = strPathHelpFile;
    }

    /// <summary>
    /// Release all resources
    /// </summary>
    /// <param name="disposing">true if resources should be disposed, false if not</param>
    protected override void Dispose(bool disposing)
    {
      // The components container is released only on an explicit Dispose, not from a finalizer.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }

        GC.SuppressFinalize(this);
      }

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Metodo requerido para el Soporte del Diseñador.
    /// No se puede modificar el contenido del Código con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.grdXML = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.txtAllXML = new System.Windows.Forms.RichTextBox();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.cmdGenerateFormMap = new Infragistics.Win.Misc.UltraButton();
      this.txtMapFile = new System.Windows.Forms.TextBox();
      this.cmdGenerateFullMap = new Infragistics.Win.Misc.UltraButton();
      this.cmdRenumerar = new Infragistics.Win.Misc.UltraButton();
      this.txtIdForm = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.txtIdModule = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
      this.txtFileModule = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.txtFileDefault = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.cmdSave = new Infragistics.Win.Misc.UltraButton();
      this.lblForm = new Infragistics.Win.Misc.UltraLabel();
      this.lblModule = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
      this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
      this.txtIdDefault = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdXML)).BeginInit();
      this.tabPage2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtIdForm)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtIdModule)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFileModule)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFileDefault)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtIdDefault)).BeginInit();
      this.SuspendLayout();
      // 
      // ultraLabel1
      // 
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      appearance1.TextHAlignAsString = "Right";
      appearance1.TextVAlignAsString = "Middle";
      this.ultraLabel1.Appearance = appearance1;
      this.ultraLabel1.Location = new System.Drawing.Point(12, 80);
      this.ultraLabel1.Name = "ultraLabel1";
      this.ultraLabel1.Size = new System.Drawing.Size(72, 16);
      this.ultraLabel1.TabIndex = 13;
      this.ultraLabel1.Text = "Forma:";
      // 
      // tabControl1
      // 
      this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Location = new System.Drawing.Point(8, 124);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(484, 268);
      this.tabControl1.TabIndex = 8;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.grdXML);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Size = new System.Drawing.Size(476, 242);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Help";
      // 
      // grdXML
      // 
      this.grdXML.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.grdXML.DisplayLayout.AddNewBox.Prompt = "Add ...";
      this.grdXML.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
      this.grdXML.DisplayLayout.Override.NullText = "";
      this.grdXML.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grdXML.Location = new System.Drawing.Point(8, 8);
      this.grdXML.Name = "grdXML";
      this.grdXML.Size = new System.Drawing.Size(460, 228);
      this.grdXML.TabIndex = 9;
      this.grdXML.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChange;
      this.grdXML.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grdXML_KeyDown);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.txtAllXML);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Size = new System.Drawing.Size(476, 242);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Todo XML";
      this.tabPage2.Visible = false;
      // 
      // txtAllXML
      // 
      this.txtAllXML.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtAllXML.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtAllXML.Location = new System.Drawing.Point(8, 8);
      this.txtAllXML.MaxLength = 0;
      this.txtAllXML.Name = "txtAllXML";
      this.txtAllXML.ReadOnly = true;
      this.txtAllXML.Size = new System.Drawing.Size(460, 228);
      this.txtAllXML.TabIndex = 10;
      this.txtAllXML.Text = "";
      this.txtAllXML.WordWrap = false;
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.cmdGenerateFormMap);
      this.tabPage3.Controls.Add(this.txtMapFile);
      this.tabPage3.Controls.Add(this.cmdGenerateFullMap);
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(476, 242);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "MAP File";
      this.tabPage3.Visible = false;
      // 
      // cmdGenerateFormMap
      // 
      this.cmdGenerateFormMap.Location = new System.Drawing.Point(128, 8);
      this.cmdGenerateFormMap.Name = "cmdGenerateFormMap";
      this.cmdGenerateFormMap.Size = new System.Drawing.Size(116, 24);
      this.cmdGenerateFormMap.TabIndex = 12;
      this.cmdGenerateFormMap.Text = "Generar Form MAP";
      this.cmdGenerateFormMap.Click += new System.EventHandler(this.cmdGenerateFormMap_Click);
      // 
      // txtMapFile
      // 
      this.txtMapFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtMapFile.Location = new System.Drawing.Point(8, 36);
      this.txtMapFile.MaxLength = 0;
      this.txtMapFile.Multiline = true;
      this.txtMapFile.Name = "txtMapFile";
      this.txtMapFile.ReadOnly = true;
      this.txtMapFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtMapFile.Size = new System.Drawing.Size(460, 200);
      this.txtMapFile.TabIndex = 12;
      this.txtMapFile.WordWrap = false;
      // 
      // cmdGenerateFullMap
      // 
      this.cmdGenerateFullMap.Location = new System.Drawing.Point(8, 8);
      this.cmdGenerateFullMap.Name = "cmdGenerateFullMap";
      this.cmdGenerateFullMap.Size = new System.Drawing.Size(116, 24);
      this.cmdGenerateFullMap.TabIndex = 11;
      this.cmdGenerateFullMap.Text = "Generar FULL MAP";
      this.cmdGenerateFullMap.Click += new System.EventHandler(this.cmdGenerateFullMap_Click);
      // 
      // cmdRenumerar
      // 
      this.cmdRenumerar.Location = new System.Drawing.Point(156, 96);
      this.cmdRenumerar.Name = "cmdRenumerar";
      this.cmdRenumerar.Size = new System.Drawing.Size(75, 23);
      this.cmdRenumerar.TabIndex = 6;
      this.cmdRenumerar.Text = "Renumerar";
      this.cmdRenumerar.Click += new System.EventHandler(this.cmdRenumerar_Click);
      // 
      // txtIdForm
      // 
      this.txtIdForm.Location = new System.Drawing.Point(84, 96);
      this.txtIdForm.Name = "txtIdForm";
      this.txtIdForm.Size = new System.Drawing.Size(64, 24);
      this.txtIdForm.TabIndex = 5;
      // 
      // txtIdModule
      // 
      this.txtIdModule.Location = new System.Drawing.Point(84, 52);
      this.txtIdModule.Name = "txtIdModule";
      this.txtIdModule.Size = new System.Drawing.Size(64, 24);
      this.txtIdModule.TabIndex = 3;
      // 
      // ultraLabel5
      // 
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      appearance2.TextHAlignAsString = "Right";
      appearance2.TextVAlignAsString = "Middle";
      this.ultraLabel5.Appearance = appearance2;
      this.ultraLabel5.Location = new System.Drawing.Point(156, 56);
      this.ultraLabel5.Name = "ultraLabel5";
      this.ultraLabel5.Size = new System.Drawing.Size(48, 16);
      this.ultraLabel5.TabIndex = 26;
      this.ultraLabel5.Text = "Archivo:";
      // 
      // txtFileModule
      // 
      this.txtFileModule.Location = new System.Drawing.Point(204, 52);
      this.txtFileModule.Name = "txtFileModule";
      this.txtFileModule.Size = new System.Drawing.Size(280, 24);
      this.txtFileModule.TabIndex = 4;
      // 
      // txtFileDefault
      // 
      this.txtFileDefault.Location = new System.Drawing.Point(204, 8);
      this.txtFileDefault.Name = "txtFileDefault";
      this.txtFileDefault.Size = new System.Drawing.Size(280, 24);
      this.txtFileDefault.TabIndex = 2;
      // 
      // cmdSave
      // 
      this.cmdSave.Location = new System.Drawing.Point(236, 96);
      this.cmdSave.Name = "cmdSave";
      this.cmdSave.Size = new System.Drawing.Size(72, 24);
      this.cmdSave.TabIndex = 7;
      this.cmdSave.Text = "Salvar";
      this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
      // 
      // lblForm
      // 
      this.lblForm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblForm.Location = new System.Drawing.Point(84, 80);
      this.lblForm.Name = "lblForm";
      this.lblForm.Size = new System.Drawing.Size(256, 16);
      this.lblForm.TabIndex = 18;
      // 
      // lblModule
      // 
      this.lblModule.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblModule.Location = new System.Drawing.Point(84, 36);
      this.lblModule.Name = "lblModule";
      this.lblModule.Size = new System.Drawing.Size(256, 16);
      this.lblModule.TabIndex = 16;
      // 
      // ultraLabel2
      // 
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      appearance3.TextHAlignAsString = "Right";
      appearance3.TextVAlignAsString = "Middle";
      this.ultraLabel2.Appearance = appearance3;
      this.ultraLabel2.Location = new System.Drawing.Point(12, 36);
      this.ultraLabel2.Name = "ultraLabel2";
      this.ultraLabel2.Size = new System.Drawing.Size(72, 16);
      this.ultraLabel2.TabIndex = 14;
      this.ultraLabel2.Text = "Módulo:";
      // 
      // ultraLabel6
      // 
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      appearance4.TextHAlignAsString = "Right";
      appearance4.TextVAlignAsString = "Middle";
      this.ultraLabel6.Appearance = appearance4;
      this.ultraLabel6.Location = new System.Drawing.Point(156, 11);
      this.ultraLabel6.Name = "ultraLabel6";
      this.ultraLabel6.Size = new System.Drawing.Size(48, 16);
      this.ultraLabel6.TabIndex = 25;
      this.ultraLabel6.Text = "Archivo:";
      // 
      // txtIdDefault
      // 
      this.txtIdDefault.Location = new System.Drawing.Point(84, 8);
      this.txtIdDefault.Name = "txtIdDefault";
      this.txtIdDefault.Size = new System.Drawing.Size(64, 24);
      this.txtIdDefault.TabIndex = 1;
      // 
      // ultraLabel7
      // 
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      appearance5.TextHAlignAsString = "Right";
      appearance5.TextVAlignAsString = "Middle";
      this.ultraLabel7.Appearance = appearance5;
      this.ultraLabel7.Location = new System.Drawing.Point(12, 11);
      this.ultraLabel7.Name = "ultraLabel7";
      this.ultraLabel7.Size = new System.Drawing.Size(72, 16);
      this.ultraLabel7.TabIndex = 24;
      this.ultraLabel7.Text = "Por defecto:";
      // 
      // HelpEditor
      // 
      this.AcceptButton = this.cmdSave;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
      this.ClientSize = new System.Drawing.Size(500, 398);
      this.Controls.Add(this.cmdRenumerar);
      this.Controls.Add(this.txtIdForm);
      this.Controls.Add(this.txtIdModule);
      this.Controls.Add(this.ultraLabel5);
      this.Controls.Add(this.txtFileModule);
      this.Controls.Add(this.txtFileDefault);
      this.Controls.Add(this.cmdSave);
      this.Controls.Add(this.lblForm);
      this.Controls.Add(this.lblModule);
      this.Controls.Add(this.ultraLabel2);
      this.Controls.Add(this.ultraLabel6);
      this.Controls.Add(this.txtIdDefault);
      this.Controls.Add(this.ultraLabel7);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.ultraLabel1);
      this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "HelpEditor";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "HelpEditor";
      this.Load += new System.EventHandler(this.HelpEditor_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdXML)).EndInit();
      this.tabPage2.ResumeLayout(false);
      this.tabPage3.ResumeLayout(false);
      this.tabPage3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtIdForm)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtIdModule)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFileModule)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFileDefault)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtIdDefault)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Event Raised when the Form is Loaded
    /// </summary>
    /// <param name="sender">Form</param>
    /// <param name="e">Event Arguments</param>
    private void HelpEditor_Load(object sender, System.EventArgs e)
    {
      lblForm.Text = prvStrFormName;
      lblModule.Text = prvStrModuleName;

      lblForm.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
      lblModule.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;

      // The DataSet and table names match the elements that GetXml writes in cmdSave_Click, which
      // is what lets ReadXml in FillFormFromXMLFile read the saved content back into this schema.
      prvDsForm = new DataSet(FORM);

      prvDsForm.Tables.Add(CONTROLS);
      prvDsForm.Tables[CONTROLS].Columns.Add(NAME);
      prvDsForm.Tables[CONTROLS].Columns.Add(HELPID);
      prvDsForm.Tables[CONTROLS].Columns.Add(TEXT);
      prvDsForm.Tables[CONTROLS].Columns.Add(NOTES);

      // Name and Text come from the live form, so only HelpId and Notes can be edited in the grid.
      prvDsForm.Tables[CONTROLS].Columns[NAME].ReadOnly = true;
      prvDsForm.Tables[CONTROLS].Columns[TEXT].ReadOnly = true;

      // Name as primary key lets Rows.Find look rows up by control path, and makes a duplicate
      // path throw on Rows.Add.
      DataColumn[] primaryKey = new DataColumn[1];
      primaryKey[0] = prvDsForm.Tables[CONTROLS].Columns[NAME];

      prvDsForm.Tables[CONTROLS].PrimaryKey = primaryKey;

      prvXmlHelp = new XmlDocument();
      // With no resolver, external resources referenced by the file, such as a DTD, are not
      // fetched while loading.
      prvXmlHelp.XmlResolver = null;

      // Must follow the schema setup above, since filling reads rows into prvDsForm.
      FillFormFromXMLFile();

      GenerateFullMap();
    }

    /// <summary>
    /// Fille the Form from the XML File
    /// </summary>
    private void FillFormFromXMLFile()
    {
      // Everything is reset first because this also runs after each save; a node that is no longer
      // found must not keep its old value.
      prvXmlModules = null;
      prvXmlModule = null;
      prvXmlFormName = null;
      
      txtFileDefault.Text = "";
      txtIdDefault.Text = "";
      txtFileModule.Text = "";
      txtIdModule.Text = "";
      txtIdForm.Text = "";

      txtAllXML.Text = "";

      // Clear drops the rows but keeps the columns and key built in HelpEditor_Load.
      prvDsForm.Clear();

      // Carga el archivo XML en el DataSet
      LoadAllXML();

      // Busca los nodos en el arbol
      SearchXmlForMainNodes();

      // Agrega los datos en el DataSet
      if (prvXmlModules != null)
      {
        // GetNamedItem returns null when the attribute is absent, so the Modules element is
        // expected to carry both HelpFile and HelpId; the same holds for the module below and for
        // HelpId on the form.
        txtFileDefault.Text = prvXmlModules.Attributes.GetNamedItem(HELPFILE).InnerText;
        txtIdDefault.Text = prvXmlModules.Attributes.GetNamedItem(HELPID).InnerText;
      }
      if (prvXmlModule != null)
      {
        txtFileModule.Text = prvXmlModule.Attributes.GetNamedItem(HELPFILE).InnerText;
        txtIdModule.Text = prvXmlModule.Attributes.GetNamedItem(HELPID).InnerText;
      }
      if (prvXmlFormName != null)
      {
        txtIdForm.Text = prvXmlFormName.Attributes.GetNamedItem(HELPID).InnerText;

        // The form element's content, a Form element with one Controls element per row, is parsed
        // as DataSet XML; ReadXml fills the existing Controls columns by element name.
        StringReader SR = new StringReader(prvXmlFormName.InnerXml);
        XmlTextReader xR = new XmlTextReader(SR);
        prvDsForm.ReadXml(xR);
      }

      // Agrega los controles faltantes
      BrowseFormControls(prvForm, "");

      // Calcular los controles que no existen en la forma
      BrowseXML();
      // Binding happens last, after missing controls are added and HelpIds negated, so the grid
      // shows the final state.
      grdXML.DataSource = prvDsForm;
    }

    /// <summary>
    /// Browse the XML Document to find the main nodes
    /// <para>Modules/Modulo/Form</para>
    /// </summary>
    private void SearchXmlForMainNodes() 
    {
      // Obtiene el módulo requerido
      prvXmlModules = prvXmlHelp.SelectSingleNode(SLASHS + MODULES);

      if (prvXmlModules != null)
      {
        // An XPath beginning with // searches from the document root, not from prvXmlModules, so
        // this returns the first element anywhere in the file named after the namespace.
        prvXmlModule = prvXmlModules.SelectSingleNode(SLASHS + prvStrModuleName);
        
        if (prvXmlModule != null)
        {
          // Obtiene la forma requerida
          for (XmlNode Nodo1 = prvXmlModule.FirstChild; Nodo1 != null; Nodo1 = Nodo1.NextSibling)
          {
            // Form elements are matched by exact element name against the form's Name, and only
            // among the module's direct children.
            if (Nodo1.Name == prvStrFormName)
            {
              prvXmlFormName = Nodo1;
              break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Browse the Form to define the elements that are not present in the help
    /// </summary>
    /// <param name="ctrl">Control</param>
    /// <param name="strRoot">Root String</param>
    private void BrowseFormControls(Control ctrl, string strRoot)
    {
      DataRow row;
      string strName = "";

      // Filter to discard the Form Name
      if (ctrl.Name != prvForm.Name)
      {
        // Each level appends its own Name to the parent's path and the form adds nothing, so a
        // text box txtName inside panel1 becomes panel1_txtName.
        strName = strRoot + ctrl.Name;

        // Labels, panels and group boxes get no row, but their names still become part of the path
        // of the controls inside them.
        if (IsTypeValid(ctrl))
        {
          // Verifica que exista en el XML el control
          XmlNode nodo = SearchXmlForControl(strName);

          // Si no exite lo agrega como no encontrado; a name already listed (unnamed controls
          // under one parent share it) gets no second row
          if (nodo == null && prvDsForm.Tables[CONTROLS].Rows.Find(strName) == null) 
          {
            // New controls start with HelpId 0, their current Text, and their type name in Notes.
            row = prvDsForm.Tables[CONTROLS].NewRow();

            row[NAME] = strName;
            row[HELPID] = "0";
            row[TEXT] = ctrl.Text;
            row[NOTES] = ctrl.GetType().Name;

            prvDsForm.Tables[CONTROLS].Rows.Add(row);
          }
        }

        // Only a control other than the form extends the prefix, so the form's direct children
        // have no leading underscore.
        strName += UNDERS;
      }

      // Recurses depth-first into every child, including the children of skipped types.
      foreach (Control item in ctrl.Controls) 
      {
        BrowseFormControls(item, strName);
      }
    }

    /// <summary>
    /// Busca un control en el XML del form
    /// </summary>
    /// <param name="strCtrlName">Nombre del XML</param>
    /// <returns>Nodo del Tipo XML</returns>
    private XmlNode SearchXmlForControl(string strCtrlName) 
    {
      XmlNode nodo = null;
      XmlNode nodoCtrls;
      XmlNode nodoCtrl;

      // Without a form node every control counts as missing from the XML.
      if (prvXmlFormName == null)
        return null;

      // The first child is the Form element written from the DataSet; each of its children is a
      // row whose first child is taken as Name, the first column.
      nodoCtrls = prvXmlFormName.FirstChild;
      if (nodoCtrls != null) 
      {
        // Obtiene el nodo del control
        for (XmlNode Nodo1 = nodoCtrls.FirstChild; Nodo1 != null; Nodo1 = Nodo1.NextSibling)
        {
          nodoCtrl = Nodo1.FirstChild;

          if (nodoCtrl != null)
          {
            // Si lo encuentra regresa el elemento
            if (strCtrlName == nodoCtrl.InnerText)
            {
              // Returns the Name element rather than the row; the caller only tests the result
              // against null.
              return nodoCtrl;
            }
          }
        }
      }

      return nodo;
    }

    /// <summary>
    /// Browse the XML File to find the missing controls
    /// </summary>
    private void BrowseXML()
    {
      // Nothing is marked when the form has no element in the XML yet.
      if (prvXmlFormName != null)
      {
        string strName;
        int intValor;

        DataRow row;
        XmlNode controles;
        XmlNode control;
        XmlNode nodo;

        controles = prvXmlFormName.FirstChild;

        // Verifica que la lista de controles no esté vacia
        if (controles != null)
        {
          if (controles.HasChildNodes)
          {
            // Obtiene el nodo del control
            for (nodo = controles.FirstChild; nodo != null; nodo = nodo.NextSibling)
            {
              // As in SearchXmlForControl, the row's first child is taken as its Name.
              control = nodo.FirstChild;

              if (control != null)
              {
                // Obtiene el nombre del control
                strName = control.InnerText;

                // Busca el control en la forma
                if (SearchFormForControl(prvForm, strName, "") == null)
                {
                  // Si lo encuentra lo agrega al DataSet
                  row = prvDsForm.Tables[CONTROLS].Rows.Find(strName);

                  // Si existe el registro lo coloca como no utilizable
                  if (row != null)
                  {
                    // A row whose control path no longer exists on the form gets a negative
                    // HelpId: 7 becomes -7, -7 stays -7 because only positive values are negated,
                    // and a non-numeric value becomes 0. Nothing here turns a negative value
                    // positive again, even if the control reappears.
                    intValor = IsNumeric(row[HELPID].ToString()) ? 
                      Convert.ToInt32(row[HELPID].ToString()) : 0;
                    
                    intValor = intValor > 0 ? (-intValor) : intValor;

                    row[HELPID] = Convert.ToString(intValor).Trim();
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Busca un control en la forma
    /// </summary>
    /// <param name="ctrl">Control</param>
    /// <param name="strName"></param>
    /// <param name="strRoot"></param>
    /// <returns>Control</returns>
    private Control SearchFormForControl(Control ctrl, string strName, string strRoot) 
    {
      Control ctrlTmp;
      string strNomTmp = "";

      // Builds paths exactly as BrowseFormControls does, so a name produced there is found here;
      // unlike that method, it does not filter by control type.
      if (ctrl.Name != prvForm.Name)
      {
        strNomTmp = strRoot + ctrl.Name;
        // Returns at the first match in depth-first order.
        if (strNomTmp == strName) { return ctrl; }

        strNomTmp += UNDERS;
      }

      foreach (Control crtl in ctrl.Controls)
      {
        ctrlTmp = SearchFormForControl(crtl, strName, strNomTmp);
        if (ctrlTmp != null)
        {
          return ctrlTmp;
        }
      }

      return null;
    }

    /// <summary>
    /// Determines if a string value is an integer valid
    /// </summary>
    /// <param name="s">String valu</param>
    /// <returns>true if it is; otherwise false</returns>
    private bool IsNumeric(string s)
    {
      // int.Parse with its default style accepts surrounding spaces and a leading sign, so " 12 "
      // and "-3" count as numeric; null, empty, decimal and out-of-range strings throw and yield
      // false.
      try 
      {
        int.Parse(s);
      } catch {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines if the type of control is valid
    /// </summary>
    /// <param name="ctrl">Control</param>
    /// <returns>true if is valid; otherwise false</returns>
    private bool IsTypeValid(Control ctrl) 
    {
      // Matches on the short runtime type name only, so a subclass of Label with its own type name
      // is treated as valid.
      string strTipo = ctrl.GetType().Name;

      switch (strTipo) 
      {
        case "UltraLabel":
        case "EmbeddableTextBoxWithUIPermissions":
        case "GroupBox":
        case "Panel":
        case "Label":
          return false;
      }

      return true;
    }

    /// <summary>
    /// Carga el archivo XML
    /// </summary>
    private void LoadAllXML() 
    {
      // A missing or malformed file throws here, and the exception propagates out of
      // FillFormFromXMLFile, which has no handler.
      prvXmlHelp.Load(prvStrPathHelpFile);
      txtAllXML.LoadFile(prvStrPathHelpFile, RichTextBoxStreamType.PlainText);
    }

    /// <summary>
    /// Genera el archivo completo de nombres de formas
    /// </summary>
    /// <returns>Elementos en Map File</returns>
    private string GenerateFullMap() 
    {
      XmlNode xmlModule, xmlFormName;
      string strResult = "";

      // Without a Modules element the map is empty.
      if (prvXmlModules != null)
      {
        // Apila todos los módulos
        for (xmlModule = prvXmlModules.FirstChild; xmlModule != null; xmlModule = xmlModule.NextSibling)
        {
          // Apila todas las formas de este módulo
          for (xmlFormName = xmlModule.FirstChild; xmlFormName != null; xmlFormName = xmlFormName.NextSibling)
          {
            // Every child of Modules is taken as a module and every child of a module as a form,
            // each adding its own block of lines in document order.
            strResult += GenerateFormMap(xmlModule, xmlFormName);
          }            
        }
      }

      // Regresa los resultados
      return strResult;
    }

    /// <summary>
    /// Genera las definiciones para una forma exclusivamente
    /// </summary>
    /// <param name="xmlModule">XML Module</param>
    /// <param name="xmlFormName">XML Form</param>
    /// <returns>Elementos en Map File</returns>
    private string GenerateFormMap(XmlNode xmlModule, XmlNode xmlFormName)
    {
      XmlNode xmlModForma, nodoHijo, xmlControl, xmlCtrlHelp;
      string strCadena, strModForma;

      // Inicializa resultado
      string strResult = "";

      // Verifica que el módulo no esté vacio
      if (xmlModule != null)
      {
        // Obtiene el nombre del módulo
        strCadena = xmlModule.Name;

        // Cambia los puntos por guinas bajos
        strCadena = strCadena.Replace(DOT, UNDERS);

        // Example: module Vision.Forms, form Customers with HelpId 100 and a control
        // panel1_txtName with HelpId 101 give #define, TAB, Vision_Forms_Customers, TAB, 100 and
        // then #define, TAB, Vision_Forms_Customers_panel1_txtName, TAB, 101, each line ended by
        // CRLF.
        if (xmlFormName != null)
        {
          // Combina el módulo con la form
          strModForma = strCadena + UNDERS + xmlFormName.Name;
          
          // Apila las definiciones: #define FormModule_FormName 1234
          strResult = DEFINE + TAB + strModForma + TAB + 
            xmlFormName.Attributes.GetNamedItem(HELPID).InnerText + CRLF;

          // Apila todas las definiciones de cada control de la forma
          // Primero busca el nodo controles
          xmlModForma = xmlFormName.FirstChild;

          // Expects the form element to have a first child and each row to have an element after
          // Name, since neither is checked for null here.
          for (nodoHijo = xmlModForma.FirstChild; nodoHijo != null; nodoHijo = nodoHijo.NextSibling)
          {
            // Obtiene el Control y el HelpID
            xmlControl = nodoHijo.FirstChild;
            // Takes the element right after Name as the HelpId, relying on the DataSet writing
            // columns in the order Name, HelpId, Text, Notes.
            xmlCtrlHelp = xmlControl.NextSibling;

            // Apila las definiciones: #define FormModule_FormName_CtrlName 1234
            strResult += DEFINE + TAB + strModForma + UNDERS + xmlControl.InnerText + TAB +
              xmlCtrlHelp.InnerText + CRLF;
          }
        }
      }

      // Regresa el resultado
      return strResult;
    }

	/// <summary>
	/// Event raised when the user click the Save button
	/// </summary>
	/// <param name="sender">Button</param>
	/// <param name="e">MouseEventArgs</param>
    private void cmdSave_Click(object sender, System.EventArgs e)
    {
      XmlAttribute atrFile, atrId;
      XmlElement nodoNuevo;
      XmlNode nodo1;
      XmlNode nuevoNodo;
      XmlNode xmlTmp;
      XmlDocument xmlTmpDoc;

      // Obtiene los valores de la forma
      string strDefaultFile = txtFileDefault.Text;
      string strDefaultId = txtIdDefault.Text;
      string strModuleFile = txtFileModule.Text;
      string strModuleId = txtIdModule.Text;
      string strFormId = txtIdForm.Text;

      // Only the default file and the default HelpId are required; module and form HelpIds may be
      // blank, but when filled in they must parse as integers.
      if (strDefaultFile.Trim() == "")
      {
        MessageBox.Show("Falta el nombre del archivo default.");
        return;
      }

      if (!IsNumeric(strDefaultId))
      {
        MessageBox.Show("Falta el Help ID default.");
        return;

      }

      if (strModuleId.Trim() != "" && !IsNumeric(strModuleId))
      {
        MessageBox.Show("Falta el Help ID del módulo.");
        return;
      }

      if (strFormId.Trim() != "" && !IsNumeric(strFormId))
      {
        MessageBox.Show("Falta el Help ID de la forma.");
        return;
      }

      // Valores para la parte default
      if (prvXmlModules != null)
      {
        prvXmlModules.Attributes.GetNamedItem(HELPFILE).InnerText = strDefaultFile;
        prvXmlModules.Attributes.GetNamedItem(HELPID).InnerText = strDefaultId;
      }
      else
      {
        // Without a Modules element the save stops silently after validation, and nothing is
        // written.
        return;
      }

      // Valores para el módulo
      if (prvXmlModule != null)
      {
        // Blank values are written as blank attributes.
        prvXmlModule.Attributes.GetNamedItem(HELPFILE).InnerText = strModuleFile;
        prvXmlModule.Attributes.GetNamedItem(HELPID).InnerText = strModuleId;
      }
      else
      {
        // Crea el nodo Módulo
        nodoNuevo = prvXmlHelp.CreateElement(prvStrModuleName);
        // The new module element is appended under Modules and then found again by name; the
        // attributes are then added to that same element.
        prvXmlModules.AppendChild(nodoNuevo);
        prvXmlModule = prvXmlModules.SelectSingleNode(SLASHS + prvStrModuleName);

        // Crea atributo file
        atrFile = prvXmlHelp.CreateAttribute(HELPFILE);
        atrFile.Value = strModuleFile;
        nodoNuevo.SetAttributeNode(atrFile);

        // Crea atributo help id
        atrId = prvXmlHelp.CreateAttribute(HELPID);
        atrId.Value = strModuleId;
        nodoNuevo.SetAttributeNode(atrId);
      }

      // Valores para la forma
      if (prvXmlFormName != null)
      {
        prvXmlFormName.Attributes.GetNamedItem(HELPID).InnerText = strFormId;
      }
      else
      {
        // Crea el nodo Forma
        nodoNuevo = prvXmlHelp.CreateElement(prvStrFormName);
        // A missing form element is created under the module, which exists by now from the branch
        // above, and is then located among the module's children by name.
        prvXmlModule.AppendChild(nodoNuevo);

        for (nodo1 = prvXmlModule.FirstChild; nodo1 != null; nodo1 = nodo1.NextSibling)
        {
          if (nodo1.Name == prvStrFormName)
          {
            prvXmlFormName = nodo1;
            break;
          }
        }

        // Crea atributo 
        atrId = prvXmlHelp.CreateAttribute(HELPID);
        atrId.Value = strFormId;
        nodoNuevo.SetAttributeNode(atrId);
        
        // Crea el nodo Form
        nuevoNodo = prvXmlHelp.CreateElement(FORM);
        nuevoNodo.InnerText = FORM;
        prvXmlFormName.AppendChild(nuevoNodo);

        // Crea el nodo Controls
        xmlTmp = prvXmlFormName.FirstChild;
        nuevoNodo = prvXmlHelp.CreateElement(CONTROLS);
        nuevoNodo.InnerText = CONTROLS;
        xmlTmp.AppendChild(nuevoNodo);
      }

      // Crea un TextReader para Lectura
      StringReader SR = new StringReader(prvDsForm.GetXml());
      // The DataSet's XML, with Form as root and one Controls element per row, including HelpId 0
      // and negative rows, becomes the new content of the form element.
      XmlTextReader xR = new XmlTextReader(SR);

      // Quita los espacios repetidos del XML
      xR.WhitespaceHandling = WhitespaceHandling.None;

      // Carga el XML en el documento
      xmlTmpDoc = new XmlDocument();
      // Loading with whitespace ignored keeps the indentation from GetXml out of the stored
      // content.
      xmlTmpDoc.Load(xR);

      // Lo Agrega a la forma
      prvXmlFormName.InnerXml = xmlTmpDoc.InnerXml;

      // The whole document is written back to the same path it was loaded from, and the reload
      // that follows rebuilds the grid from that file.
      prvXmlHelp.Save(prvStrPathHelpFile);

      // Regenera la forma
      FillFormFromXMLFile();

      // Genera el Map File
      GenerateFullMap();
    }

	/// <summary>
	/// Event raised when the user click the Generate FullMap button
	/// </summary>
	/// <param name="sender">Button</param>
	/// <param name="e">MouseEventArgs</param>
    private void cmdGenerateFullMap_Click(object sender, System.EventArgs e)
    {
      // GenerateFullMap reads the in-memory document, so grid edits made since the last save do
      // not appear.
      txtMapFile.Text = GenerateFullMap();
      txtMapFile.Refresh();
    }

	/// <summary>
	/// Event raised when the user click the Recount button
	/// </summary>
	/// <param name="sender">Button</param>
	/// <param name="e">MouseEventArgs</param>
    private void cmdRenumerar_Click(object sender, System.EventArgs e)
    {
      int intHelpId;
      string strHelpId = txtIdForm.Text.Trim();

      // Verifica que lo que hay sea integer para hacer la conversión, si no sale
      if (!IsNumeric(strHelpId))
      {
        // A blank or non-integer form HelpId leaves the rows untouched.
        return;
      }

      // Obtiene el Start HelpId ingresado y lo convierte a entero
      intHelpId = Convert.ToInt32(strHelpId);
      // Numbering starts after the form's own HelpId and follows table row order: with 100 and
      // three rows they get 101, 102 and 103. Negative rows are renumbered too, and the change
      // lives only in the DataSet until Salvar writes it.
      foreach (DataRow row in prvDsForm.Tables[CONTROLS].Rows)
      {
        row[HELPID] = Convert.ToString(++intHelpId);
      }
    }

	/// <summary>
	/// Event Raised when the user presses a key in the grdXML grid
	/// </summary>
	/// <param name="sender">grid</param>
	/// <param name="e">KeyEventArgs</param>
    private void grdXML_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // KeyData includes modifier keys, so only plain arrow keys are caught; an arrow pressed with
      // Shift or Ctrl keeps the grid's default behavior.
      switch (e.KeyData) 
      {
        case Keys.Up:
        {
          // Leaving edit mode first lets the move act on the grid rather than inside the cell
          // editor; Handled stops the grid from also processing the key, and edit mode resumes on
          // the new row.
          grdXML.PerformAction(UltraGridAction.ExitEditMode);
          grdXML.PerformAction(UltraGridAction.PrevRow);
          e.Handled = true;
          grdXML.PerformAction(UltraGridAction.EnterEditMode);
          break;
        }

        case Keys.Down:
        {
          grdXML.PerformAction(UltraGridAction.ExitEditMode);
          grdXML.PerformAction(UltraGridAction.NextRow);
          e.Handled = true;
          grdXML.PerformAction(UltraGridAction.EnterEditMode);
          break;
        }

        case Keys.Left:
        {
          grdXML.PerformAction(UltraGridAction.ExitEditMode);
          grdXML.PerformAction(UltraGridAction.PrevCell);
          e.Handled = true;
          grdXML.PerformAction(UltraGridAction.EnterEditMode);
          break;
        }

        case Keys.Right:
        {
          grdXML.PerformAction(UltraGridAction.ExitEditMode);
          grdXML.PerformAction(UltraGridAction.NextCell);
          e.Handled = true;
          grdXML.PerformAction(UltraGridAction.EnterEditMode);
          break;
        }
      }
    }

	/// <summary>
	/// Event raised when the user click the Generate Form MAp button
	/// </summary>
	/// <param name="sender">Button</param>
	/// <param name="e">MouseEventArgs</param>
    private void cmdGenerateFormMap_Click(object sender, System.EventArgs e)
    {
      // Uses the nodes cached at the last load; if the module or form element is missing, the map
      // is empty.
      txtMapFile.Text = GenerateFormMap(prvXmlModule, prvXmlFormName);
      txtMapFile.Refresh();
    }
  }
}
