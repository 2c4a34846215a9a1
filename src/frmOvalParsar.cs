using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace XML_Parsar
{
    /// <summary>
    /// One form holds both the interactive editor and the batch import. All parsed data lives in
    /// its fields and every method touches WinForms controls, so each method has to run on the UI
    /// thread.
    /// </summary>
    public class frmOvalParsar : Form
    {
        private int increament = 1;
        private int mincreament = 1;
        private string output = null;
        /// <summary>
        /// Query string cut out of a scraped link line by btnImport_Click and appended to the
        /// download address.
        /// </summary>
        private string finalurl = "";
        private IContainer components = null;
        private string noHTMLNormalised = "";
        private string output_final = "";
        /// <summary>
        /// Scratch value for extractTotalIDs: the piece of the link line after its first '&gt;'.
        /// </summary>
        string linkText = "";
        private int tabno = 1;
        /// <summary>
        /// Last page number of the new-definitions results, set by ntotalids from the pager line;
        /// updateProcess resets it to 1 for each day range.
        /// </summary>
        private int newPageCount = 1;
        /// <summary>
        /// Full definition ids built by updateProcess. Nothing shown clears it, not even Reset, so
        /// ids from an earlier call in the same process stay in it.
        /// </summary>
        List<string> FinalId = new List<string>();
        /// <summary>
        /// Last id returned by extractTotalIDs. On a parse failure that method returns this value
        /// again, so it holds the previous id or the initial empty string.
        /// </summary>
        string totalids1 = "";
        /// <summary>
        /// Ids collected by totalids. They are added and never removed, so the list grows across
        /// every call.
        /// </summary>
        private List<string> listofIDs = new List<string>();
        /// <summary>
        /// Ids collected by both mtotalids and ntotalids. Both methods return this same list, so
        /// modified and new ids end up together in one list.
        /// </summary>
        private List<string> mlistofIDs = new List<string>();

        #region "Constructors"
        /// <summary>
        /// Builds the empty lookup tables and the two grid tables. The column order declared here
        /// matters, because FillCriteriaTable adds rows by position and the import code reads them
        /// back by index (dr[0] to dr[9]).
        /// </summary>
        public frmOvalParsar()
        {
            InitializeComponent();

            // The dictionaries are created once and reused for the life of the form; Reset clears
            // them rather than replacing them.
            Definitions = new Dictionary<String, OvalDefinition>();
            Tests = new Dictionary<String, OvalTest>();
            Objects = new Dictionary<String, OvalObject>();
            States = new Dictionary<String, OvalState>();
            Variables = new Dictionary<String, OvalVariable>();

            // One row per criteria open, close, criterion or extended-definition entry of the
            // selected definition. These rows are written into the Criteria table in this column
            // order.
            CritTab = new DataTable();
            CritTab.Columns.Add("CriteriaNo");
            CritTab.Columns.Add("Defination_ID");
            CritTab.Columns.Add("CriteriaType");
            CritTab.Columns.Add("Reference");
            CritTab.Columns.Add("Operator");
            CritTab.Columns.Add("Level");
            CritTab.Columns.Add("Object_Ref");
            CritTab.Columns.Add("State_Ref");
            CritTab.Columns.Add("ObjectString");
            CritTab.Columns.Add("StateString");

            // One row per registry location that a criterion object's file-path variable resolves
            // to. These rows are written into CriteriaVariables.
            CritVarTab = new DataTable();
            CritVarTab.Columns.Add("Var_Ref");
            CritVarTab.Columns.Add("Obj_Ref");
            CritVarTab.Columns.Add("RegistryPath");
            CritVarTab.Columns.Add("RegistryValue");
            CritVarTab.Columns.Add("UseValue");
            CritVarTab.Columns.Add("Literal_Component");

            // The grids are bound to the tables, so clearing or filling CritTab and CritVarTab
            // updates the Criteria Grd and Variable tabs directly.
            grdCriteria.DataSource = CritTab;
            grdVariable.DataSource = CritVarTab;

            // Placeholder until frmOvalParsar_Load or updateProcess replaces it with the AUPRF
            // query result.
            DefaultProfiles = new DataTable();
        }
        #endregion Constructors

        #region "Private Variables"
        /// <summary>
        /// Keyed by each XML element's id attribute. Dictionary.Add throws on a repeated id, and
        /// LoadXml turns that into a failed load.
        /// </summary>
        private Dictionary<String, OvalDefinition> Definitions;
        private Dictionary<String, OvalTest> Tests;
        private Dictionary<String, OvalObject> Objects;
        private Dictionary<String, OvalState> States;
        private Dictionary<String, OvalVariable> Variables;

        private HttpWebRequest request;
        private HttpWebResponse response;
        private WebRequest request1;
        private WebResponse response1;
        private StreamReader sr;
        private Stream data;
        /// <summary>
        /// Static line buffer shared by every scraper method; each method overwrites it as it
        /// reads.
        /// </summary>
        private static string line;
        private Stream data3;
        private StreamReader sr1;
        private StreamReader sr3;
        private Stream data1;
        private static string line3;
        /// <summary>
        /// Static scratch for the line read inside fetchvuln's inner loops.
        /// </summary>
        private static string text = "";
        /// <summary>
        /// Static loop counter. fetchvuln uses it to bound how many lines it reads after a row
        /// marker; totalids only sets it to zero.
        /// </summary>
        private static int counter = 0;
        /// <summary>
        /// Product prefixes in "code-name" form that the import loops walk, filled from productList
        /// after each successful load.
        /// </summary>
        public List<string> products;
        /// <summary>
        /// Set to the growing listofIDs after each totalids call; btnImport_Click only uses its
        /// Count to bound the download loop.
        /// </summary>
        public List<string> calc_ids;
        /// <summary>
        /// Ends up referring to the shared mlistofIDs list, because mtotalids and ntotalids both
        /// return that field.
        /// </summary>
        public List<string> mcalc_ids;
        /// <summary>
        /// Last page number parsed by totalids.
        /// </summary>
        public int pageCount;
        /// <summary>
        /// Last page number of the modified-definitions results, set by mtotalids; updateProcess
        /// resets it to 1 for each day range.
        /// </summary>
        public int modifiedPageCount;
        /// <summary>
        /// Static list of link lines scraped by fetchvuln. It is cleared at the start of each
        /// fetchvuln call that gets a non-empty range list.
        /// </summary>
        private static List<String> list = new List<String>();
        private DataTable CritTab;
        private DataTable CritVarTab;
        /// <summary>
        /// Rows of AUPRF where VCCUST = 'N'. Column 0 is used as the profile code and column 1 is
        /// shown as its name; rows are matched to products by INPRCODE.
        /// </summary>
        private DataTable DefaultProfiles;
        /// <summary>
        /// Key of the definition being shown or processed. It is also stamped into every CritTab
        /// row, so the import code sets it before calling FillCriteriaTable. Null or empty means
        /// nothing is selected, and btnUpdate_Click then does nothing.
        /// </summary>
        private string SelKey;
        /// <summary>
        /// Combo index of the definition FillData last loaded, or -1 after the selection is
        /// cleared.
        /// </summary>
        private int SelIndex;
        private string Taskterminatedate;
        #endregion "Private Variables"

        #region "IDisposable Support"
        /// <summary>
        /// Standard form disposal. The designer container is disposed only when called from
        /// Dispose(), not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }
        #endregion

        #region "Form Designer Generated Code"
        /// <summary>
        /// Designer-created controls. The tab pages show one definition's text fields, criteria
        /// tree, grids, identification string and other codes; pnlProduct holds the product filter,
        /// default profiles, summary and navigation.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl pnlFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit txtFilePath;
        private DevExpress.XtraEditors.GroupControl grpMain;
        private DevExpress.XtraTab.XtraTabControl tbcDefInfo;
        private DevExpress.XtraTab.XtraTabPage TabInfo;
        private DevExpress.XtraEditors.PanelControl pnlDefinition;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtDefName;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDefinitionsID;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraEditors.TextEdit txtVersion;
        private DevExpress.XtraEditors.LabelControl lblRefURL;
        private DevExpress.XtraEditors.TextEdit txtRefURL;
        private DevExpress.XtraEditors.LabelControl lblRefCode;
        private DevExpress.XtraEditors.TextEdit txtRefCode;
        private DevExpress.XtraTab.XtraTabPage TabDescription;
        private DevExpress.XtraEditors.MemoEdit txtDescription;
        private DevExpress.XtraEditors.ComboBoxEdit cmbProduct;
        private DevExpress.XtraTab.XtraTabPage TabCriteria;
        private DevExpress.XtraEditors.MemoEdit txtCriteria;
        private System.Windows.Forms.TreeView tvwCriteria;
        private DevExpress.XtraEditors.MemoEdit txtCriteriaResult;
        private DevExpress.XtraEditors.LabelControl lblRiskLevel;
        private DevExpress.XtraEditors.TextEdit txtCause;
        private DevExpress.XtraTab.XtraTabPage TabSummary;
        private DevExpress.XtraTab.XtraTabPage TabOverview;
        private DevExpress.XtraTab.XtraTabPage TabHTML;
        private DevExpress.XtraTab.XtraTabPage TabIdentification;
        private DevExpress.XtraTab.XtraTabPage TabSolution;
        private DevExpress.XtraEditors.MemoEdit txtSummary;
        private DevExpress.XtraEditors.MemoEdit txtOverview;
        private DevExpress.XtraEditors.MemoEdit txtHTML;
        private DevExpress.XtraEditors.MemoEdit txtIdenficationString;
        private DevExpress.XtraEditors.MemoEdit txtSolution;
        private DevExpress.XtraEditors.LabelControl lblVender;
        private DevExpress.XtraEditors.LabelControl lblCheckCat;
        private DevExpress.XtraEditors.LabelControl lblVulnrCat;
        private DevExpress.XtraEditors.LabelControl lblPolicyDesc;
        private DevExpress.XtraEditors.LabelControl lblTestType;
        private DevExpress.XtraEditors.LabelControl lblVulnrStatus;
        private DevExpress.XtraEditors.LabelControl lblCause;
        private DevExpress.XtraEditors.ComboBoxEdit cmbIdenficationType;
        private DevExpress.XtraEditors.LabelControl lblIdenficationType;
        private DevExpress.XtraEditors.TextEdit txtPolicyDesc;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVulnrStatus;
        private DevExpress.XtraEditors.ComboBoxEdit cmbTestType;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVulnrCat;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCheckCat;
        private DevExpress.XtraEditors.ComboBoxEdit cmbVender;
        private DevExpress.XtraEditors.ComboBoxEdit cmbRiskLevel;
        private DevExpress.XtraEditors.CheckEdit chkCauseCrashing;
        private DevExpress.XtraEditors.CheckEdit chkCauseMultiLocking;
        private DevExpress.XtraEditors.CheckEdit chkCauseSingleLocking;
        private DevExpress.XtraEditors.CheckEdit chkCauseLoging;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraEditors.LabelControl lblProgessStatus;
        private DevExpress.XtraEditors.ProgressBarControl pgProgress;
        private DevExpress.XtraTab.XtraTabPage TabVariable;
        private System.Windows.Forms.DataGridView grdVariable;
        private DevExpress.XtraTab.XtraTabPage TabCriteriaGrd;
        private System.Windows.Forms.DataGridView grdCriteria;
        private DevExpress.XtraEditors.PanelControl pnlProduct;
        private DevExpress.XtraEditors.LabelControl lblNavCounter;
        private DevExpress.XtraEditors.LabelControl lblDefaultProfiles;
        private DevExpress.XtraEditors.ListBoxControl lstDefaultProfiles;
        private DevExpress.XtraEditors.LabelControl lblClass;
        private DevExpress.XtraEditors.LabelControl lblSummaryH;
        private DevExpress.XtraEditors.LabelControl lblSummary;
        private DevExpress.XtraEditors.MemoEdit txtIdenficationStringDecrupt;

        /// <summary>
        /// Designer layout and event wiring. grpMain starts disabled and is enabled once a file is
        /// chosen; tbcDefInfo stays disabled until FillData finds a definition. The product items
        /// listed here are replaced at load time, because FillCombo clears them before filling from
        /// the database.
        /// </summary>
        private void InitializeComponent() {
			this.pnlFile = new DevExpress.XtraEditors.PanelControl();
			this.txtFilePath = new DevExpress.XtraEditors.ButtonEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.grpMain = new DevExpress.XtraEditors.GroupControl();
			this.tbcDefInfo = new DevExpress.XtraTab.XtraTabControl();
			this.TabSummary = new DevExpress.XtraTab.XtraTabPage();
			this.txtSummary = new DevExpress.XtraEditors.MemoEdit();
			this.TabOverview = new DevExpress.XtraTab.XtraTabPage();
			this.txtOverview = new DevExpress.XtraEditors.MemoEdit();
			this.TabDescription = new DevExpress.XtraTab.XtraTabPage();
			this.txtDescription = new DevExpress.XtraEditors.MemoEdit();
			this.TabHTML = new DevExpress.XtraTab.XtraTabPage();
			this.txtHTML = new DevExpress.XtraEditors.MemoEdit();
			this.TabCriteria = new DevExpress.XtraTab.XtraTabPage();
			this.txtCriteriaResult = new DevExpress.XtraEditors.MemoEdit();
			this.tvwCriteria = new System.Windows.Forms.TreeView();
			this.txtCriteria = new DevExpress.XtraEditors.MemoEdit();
			this.TabCriteriaGrd = new DevExpress.XtraTab.XtraTabPage();
			this.grdCriteria = new System.Windows.Forms.DataGridView();
			this.TabVariable = new DevExpress.XtraTab.XtraTabPage();
			this.grdVariable = new System.Windows.Forms.DataGridView();
			this.TabIdentification = new DevExpress.XtraTab.XtraTabPage();
			this.cmbIdenficationType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblIdenficationType = new DevExpress.XtraEditors.LabelControl();
			this.txtIdenficationString = new DevExpress.XtraEditors.MemoEdit();
			this.TabSolution = new DevExpress.XtraTab.XtraTabPage();
			this.txtSolution = new DevExpress.XtraEditors.MemoEdit();
			this.TabInfo = new DevExpress.XtraTab.XtraTabPage();
			this.chkCauseCrashing = new DevExpress.XtraEditors.CheckEdit();
			this.chkCauseMultiLocking = new DevExpress.XtraEditors.CheckEdit();
			this.chkCauseSingleLocking = new DevExpress.XtraEditors.CheckEdit();
			this.chkCauseLoging = new DevExpress.XtraEditors.CheckEdit();
			this.txtPolicyDesc = new DevExpress.XtraEditors.TextEdit();
			this.cmbVulnrStatus = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbTestType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbVulnrCat = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbCheckCat = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbVender = new DevExpress.XtraEditors.ComboBoxEdit();
			this.cmbRiskLevel = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblVender = new DevExpress.XtraEditors.LabelControl();
			this.lblCheckCat = new DevExpress.XtraEditors.LabelControl();
			this.lblVulnrCat = new DevExpress.XtraEditors.LabelControl();
			this.lblPolicyDesc = new DevExpress.XtraEditors.LabelControl();
			this.lblTestType = new DevExpress.XtraEditors.LabelControl();
			this.lblVulnrStatus = new DevExpress.XtraEditors.LabelControl();
			this.lblCause = new DevExpress.XtraEditors.LabelControl();
			this.lblRiskLevel = new DevExpress.XtraEditors.LabelControl();
			this.txtCause = new DevExpress.XtraEditors.TextEdit();
			this.lblRefURL = new DevExpress.XtraEditors.LabelControl();
			this.txtRefURL = new DevExpress.XtraEditors.TextEdit();
			this.lblRefCode = new DevExpress.XtraEditors.LabelControl();
			this.txtRefCode = new DevExpress.XtraEditors.TextEdit();
			this.lblVersion = new DevExpress.XtraEditors.LabelControl();
			this.txtVersion = new DevExpress.XtraEditors.TextEdit();
			this.btnImport = new DevExpress.XtraEditors.SimpleButton();
			this.pnlProduct = new DevExpress.XtraEditors.PanelControl();
			this.lblSummary = new DevExpress.XtraEditors.LabelControl();
			this.lblSummaryH = new DevExpress.XtraEditors.LabelControl();
			this.lstDefaultProfiles = new DevExpress.XtraEditors.ListBoxControl();
			this.lblDefaultProfiles = new DevExpress.XtraEditors.LabelControl();
			this.lblNavCounter = new DevExpress.XtraEditors.LabelControl();
			this.cmbProduct = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
			this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
			this.lblProgessStatus = new DevExpress.XtraEditors.LabelControl();
			this.pgProgress = new DevExpress.XtraEditors.ProgressBarControl();
			this.pnlDefinition = new DevExpress.XtraEditors.PanelControl();
			this.lblClass = new DevExpress.XtraEditors.LabelControl();
			this.cmbDefinitionsID = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.txtDefName = new DevExpress.XtraEditors.TextEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.txtIdenficationStringDecrupt = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.pnlFile)).BeginInit();
			this.pnlFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).BeginInit();
			this.grpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbcDefInfo)).BeginInit();
			this.tbcDefInfo.SuspendLayout();
			this.TabSummary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSummary.Properties)).BeginInit();
			this.TabOverview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtOverview.Properties)).BeginInit();
			this.TabDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
			this.TabHTML.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtHTML.Properties)).BeginInit();
			this.TabCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtCriteriaResult.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCriteria.Properties)).BeginInit();
			this.TabCriteriaGrd.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdCriteria)).BeginInit();
			this.TabVariable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdVariable)).BeginInit();
			this.TabIdentification.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbIdenficationType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIdenficationString.Properties)).BeginInit();
			this.TabSolution.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtSolution.Properties)).BeginInit();
			this.TabInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseCrashing.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseMultiLocking.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseSingleLocking.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseLoging.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPolicyDesc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVulnrStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTestType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVulnrCat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbCheckCat.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVender.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbRiskLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCause.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRefURL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRefCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlProduct)).BeginInit();
			this.pnlProduct.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstDefaultProfiles)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbProduct.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pgProgress.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDefinition)).BeginInit();
			this.pnlDefinition.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDefinitionsID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIdenficationStringDecrupt.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlFile
			// 
			this.pnlFile.Controls.Add(this.txtFilePath);
			this.pnlFile.Controls.Add(this.labelControl1);
			this.pnlFile.Location = new System.Drawing.Point(0, 0);
			this.pnlFile.Name = "pnlFile";
			this.pnlFile.Size = new System.Drawing.Size(925, 48);
			this.pnlFile.TabIndex = 0;
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location = new System.Drawing.Point(91, 13);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtFilePath.Size = new System.Drawing.Size(825, 20);
			this.txtFilePath.TabIndex = 2;
			this.txtFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFilePath_ButtonClick);
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(10, 16);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(71, 13);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Xml File Source";
			// 
			// grpMain
			// 
			this.grpMain.AppearanceCaption.Options.UseTextOptions = true;
			this.grpMain.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.grpMain.Controls.Add(this.tbcDefInfo);
			this.grpMain.Controls.Add(this.btnImport);
			this.grpMain.Controls.Add(this.pnlProduct);
			this.grpMain.Controls.Add(this.lblProgessStatus);
			this.grpMain.Controls.Add(this.pgProgress);
			this.grpMain.Controls.Add(this.pnlDefinition);
			this.grpMain.Enabled = false;
			this.grpMain.Location = new System.Drawing.Point(0, 47);
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(925, 470);
			this.grpMain.TabIndex = 1;
			// 
			// tbcDefInfo
			// 
			this.tbcDefInfo.Enabled = false;
			this.tbcDefInfo.Location = new System.Drawing.Point(176, 93);
			this.tbcDefInfo.Name = "tbcDefInfo";
			this.tbcDefInfo.SelectedTabPage = this.TabSummary;
			this.tbcDefInfo.Size = new System.Drawing.Size(740, 324);
			this.tbcDefInfo.TabIndex = 1;
			this.tbcDefInfo.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabSummary,
            this.TabOverview,
            this.TabDescription,
            this.TabHTML,
            this.TabCriteria,
            this.TabCriteriaGrd,
            this.TabVariable,
            this.TabIdentification,
            this.TabSolution,
            this.TabInfo});
			// 
			// TabSummary
			// 
			this.TabSummary.Controls.Add(this.txtSummary);
			this.TabSummary.Name = "TabSummary";
			this.TabSummary.Size = new System.Drawing.Size(734, 296);
			this.TabSummary.Text = "Summary";
			// 
			// txtSummary
			// 
			this.txtSummary.Location = new System.Drawing.Point(3, 3);
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.Size = new System.Drawing.Size(728, 290);
			this.txtSummary.TabIndex = 15;
			// 
			// TabOverview
			// 
			this.TabOverview.Controls.Add(this.txtOverview);
			this.TabOverview.Name = "TabOverview";
			this.TabOverview.Size = new System.Drawing.Size(734, 296);
			this.TabOverview.Text = "Overview";
			// 
			// txtOverview
			// 
			this.txtOverview.Location = new System.Drawing.Point(3, 3);
			this.txtOverview.Name = "txtOverview";
			this.txtOverview.Size = new System.Drawing.Size(728, 290);
			this.txtOverview.TabIndex = 16;
			// 
			// TabDescription
			// 
			this.TabDescription.Controls.Add(this.txtDescription);
			this.TabDescription.Name = "TabDescription";
			this.TabDescription.Size = new System.Drawing.Size(734, 296);
			this.TabDescription.Text = "Description";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(3, 3);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(728, 290);
			this.txtDescription.TabIndex = 11;
			// 
			// TabHTML
			// 
			this.TabHTML.Controls.Add(this.txtHTML);
			this.TabHTML.Name = "TabHTML";
			this.TabHTML.Size = new System.Drawing.Size(734, 296);
			this.TabHTML.Text = "HTML";
			// 
			// txtHTML
			// 
			this.txtHTML.Location = new System.Drawing.Point(3, 3);
			this.txtHTML.Name = "txtHTML";
			this.txtHTML.Size = new System.Drawing.Size(728, 290);
			this.txtHTML.TabIndex = 16;
			// 
			// TabCriteria
			// 
			this.TabCriteria.Controls.Add(this.txtCriteriaResult);
			this.TabCriteria.Controls.Add(this.tvwCriteria);
			this.TabCriteria.Controls.Add(this.txtCriteria);
			this.TabCriteria.Name = "TabCriteria";
			this.TabCriteria.Size = new System.Drawing.Size(734, 296);
			this.TabCriteria.Text = "Criteria";
			// 
			// txtCriteriaResult
			// 
			this.txtCriteriaResult.Location = new System.Drawing.Point(357, 3);
			this.txtCriteriaResult.Name = "txtCriteriaResult";
			this.txtCriteriaResult.Size = new System.Drawing.Size(373, 290);
			this.txtCriteriaResult.TabIndex = 14;
			// 
			// tvwCriteria
			// 
			this.tvwCriteria.Location = new System.Drawing.Point(3, 3);
			this.tvwCriteria.Name = "tvwCriteria";
			this.tvwCriteria.Size = new System.Drawing.Size(356, 290);
			this.tvwCriteria.TabIndex = 13;
			this.tvwCriteria.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwCriteria_AfterSelect);
			// 
			// txtCriteria
			// 
			this.txtCriteria.Location = new System.Drawing.Point(4, 3);
			this.txtCriteria.Name = "txtCriteria";
			this.txtCriteria.Size = new System.Drawing.Size(355, 179);
			this.txtCriteria.TabIndex = 12;
			// 
			// TabCriteriaGrd
			// 
			this.TabCriteriaGrd.Controls.Add(this.grdCriteria);
			this.TabCriteriaGrd.Name = "TabCriteriaGrd";
			this.TabCriteriaGrd.Size = new System.Drawing.Size(734, 296);
			this.TabCriteriaGrd.Text = "Criteria Grd";
			// 
			// grdCriteria
			// 
			this.grdCriteria.AllowUserToAddRows = false;
			this.grdCriteria.AllowUserToDeleteRows = false;
			this.grdCriteria.BackgroundColor = System.Drawing.Color.LightGray;
			this.grdCriteria.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.grdCriteria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdCriteria.GridColor = System.Drawing.Color.Gainsboro;
			this.grdCriteria.Location = new System.Drawing.Point(3, 3);
			this.grdCriteria.Name = "grdCriteria";
			this.grdCriteria.ReadOnly = true;
			this.grdCriteria.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.grdCriteria.RowHeadersVisible = false;
			this.grdCriteria.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdCriteria.Size = new System.Drawing.Size(728, 290);
			this.grdCriteria.TabIndex = 16;
			// 
			// TabVariable
			// 
			this.TabVariable.Controls.Add(this.grdVariable);
			this.TabVariable.Name = "TabVariable";
			this.TabVariable.Size = new System.Drawing.Size(734, 296);
			this.TabVariable.Text = "Variable";
			// 
			// grdVariable
			// 
			this.grdVariable.AllowUserToAddRows = false;
			this.grdVariable.AllowUserToDeleteRows = false;
			this.grdVariable.BackgroundColor = System.Drawing.Color.LightGray;
			this.grdVariable.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.grdVariable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grdVariable.GridColor = System.Drawing.Color.Gainsboro;
			this.grdVariable.Location = new System.Drawing.Point(3, 3);
			this.grdVariable.Name = "grdVariable";
			this.grdVariable.ReadOnly = true;
			this.grdVariable.RowHeadersVisible = false;
			this.grdVariable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grdVariable.Size = new System.Drawing.Size(728, 290);
			this.grdVariable.TabIndex = 16;
			// 
			// TabIdentification
			// 
			this.TabIdentification.Controls.Add(this.txtIdenficationStringDecrupt);
			this.TabIdentification.Controls.Add(this.cmbIdenficationType);
			this.TabIdentification.Controls.Add(this.lblIdenficationType);
			this.TabIdentification.Controls.Add(this.txtIdenficationString);
			this.TabIdentification.Name = "TabIdentification";
			this.TabIdentification.Size = new System.Drawing.Size(734, 296);
			this.TabIdentification.Text = "Identification";
			// 
			// cmbIdenficationType
			// 
			this.cmbIdenficationType.Location = new System.Drawing.Point(110, 8);
			this.cmbIdenficationType.Name = "cmbIdenficationType";
			this.cmbIdenficationType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbIdenficationType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbIdenficationType.Size = new System.Drawing.Size(270, 20);
			this.cmbIdenficationType.TabIndex = 18;
			// 
			// lblIdenficationType
			// 
			this.lblIdenficationType.Location = new System.Drawing.Point(9, 11);
			this.lblIdenficationType.Name = "lblIdenficationType";
			this.lblIdenficationType.Size = new System.Drawing.Size(90, 13);
			this.lblIdenficationType.TabIndex = 17;
			this.lblIdenficationType.Text = "Identification Type";
			// 
			// txtIdenficationString
			// 
			this.txtIdenficationString.Location = new System.Drawing.Point(3, 34);
			this.txtIdenficationString.Name = "txtIdenficationString";
			this.txtIdenficationString.Size = new System.Drawing.Size(728, 128);
			this.txtIdenficationString.TabIndex = 16;
			// 
			// TabSolution
			// 
			this.TabSolution.Controls.Add(this.txtSolution);
			this.TabSolution.Name = "TabSolution";
			this.TabSolution.Size = new System.Drawing.Size(734, 296);
			this.TabSolution.Text = "Solution";
			// 
			// txtSolution
			// 
			this.txtSolution.Location = new System.Drawing.Point(3, 3);
			this.txtSolution.Name = "txtSolution";
			this.txtSolution.Size = new System.Drawing.Size(728, 290);
			this.txtSolution.TabIndex = 16;
			// 
			// TabInfo
			// 
			this.TabInfo.Controls.Add(this.chkCauseCrashing);
			this.TabInfo.Controls.Add(this.chkCauseMultiLocking);
			this.TabInfo.Controls.Add(this.chkCauseSingleLocking);
			this.TabInfo.Controls.Add(this.chkCauseLoging);
			this.TabInfo.Controls.Add(this.txtPolicyDesc);
			this.TabInfo.Controls.Add(this.cmbVulnrStatus);
			this.TabInfo.Controls.Add(this.cmbTestType);
			this.TabInfo.Controls.Add(this.cmbVulnrCat);
			this.TabInfo.Controls.Add(this.cmbCheckCat);
			this.TabInfo.Controls.Add(this.cmbVender);
			this.TabInfo.Controls.Add(this.cmbRiskLevel);
			this.TabInfo.Controls.Add(this.lblVender);
			this.TabInfo.Controls.Add(this.lblCheckCat);
			this.TabInfo.Controls.Add(this.lblVulnrCat);
			this.TabInfo.Controls.Add(this.lblPolicyDesc);
			this.TabInfo.Controls.Add(this.lblTestType);
			this.TabInfo.Controls.Add(this.lblVulnrStatus);
			this.TabInfo.Controls.Add(this.lblCause);
			this.TabInfo.Controls.Add(this.lblRiskLevel);
			this.TabInfo.Controls.Add(this.txtCause);
			this.TabInfo.Controls.Add(this.lblRefURL);
			this.TabInfo.Controls.Add(this.txtRefURL);
			this.TabInfo.Controls.Add(this.lblRefCode);
			this.TabInfo.Controls.Add(this.txtRefCode);
			this.TabInfo.Controls.Add(this.lblVersion);
			this.TabInfo.Controls.Add(this.txtVersion);
			this.TabInfo.Name = "TabInfo";
			this.TabInfo.Size = new System.Drawing.Size(734, 296);
			this.TabInfo.Text = "Other Info";
			// 
			// chkCauseCrashing
			// 
			this.chkCauseCrashing.Location = new System.Drawing.Point(503, 212);
			this.chkCauseCrashing.Name = "chkCauseCrashing";
			this.chkCauseCrashing.Properties.Caption = "Causes Crashing";
			this.chkCauseCrashing.Size = new System.Drawing.Size(107, 19);
			this.chkCauseCrashing.TabIndex = 31;
			// 
			// chkCauseMultiLocking
			// 
			this.chkCauseMultiLocking.Location = new System.Drawing.Point(359, 212);
			this.chkCauseMultiLocking.Name = "chkCauseMultiLocking";
			this.chkCauseMultiLocking.Properties.Caption = "Causes Multiple Locking";
			this.chkCauseMultiLocking.Size = new System.Drawing.Size(138, 19);
			this.chkCauseMultiLocking.TabIndex = 30;
			// 
			// chkCauseSingleLocking
			// 
			this.chkCauseSingleLocking.Location = new System.Drawing.Point(225, 212);
			this.chkCauseSingleLocking.Name = "chkCauseSingleLocking";
			this.chkCauseSingleLocking.Properties.Caption = "Causes Single Locking";
			this.chkCauseSingleLocking.Size = new System.Drawing.Size(128, 19);
			this.chkCauseSingleLocking.TabIndex = 29;
			// 
			// chkCauseLoging
			// 
			this.chkCauseLoging.Location = new System.Drawing.Point(124, 212);
			this.chkCauseLoging.Name = "chkCauseLoging";
			this.chkCauseLoging.Properties.Caption = "Causes Loging";
			this.chkCauseLoging.Size = new System.Drawing.Size(95, 19);
			this.chkCauseLoging.TabIndex = 28;
			// 
			// txtPolicyDesc
			// 
			this.txtPolicyDesc.Location = new System.Drawing.Point(104, 98);
			this.txtPolicyDesc.Name = "txtPolicyDesc";
			this.txtPolicyDesc.Size = new System.Drawing.Size(613, 20);
			this.txtPolicyDesc.TabIndex = 27;
			// 
			// cmbVulnrStatus
			// 
			this.cmbVulnrStatus.Location = new System.Drawing.Point(456, 176);
			this.cmbVulnrStatus.Name = "cmbVulnrStatus";
			this.cmbVulnrStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbVulnrStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbVulnrStatus.Size = new System.Drawing.Size(261, 20);
			this.cmbVulnrStatus.TabIndex = 26;
			// 
			// cmbTestType
			// 
			this.cmbTestType.Location = new System.Drawing.Point(104, 176);
			this.cmbTestType.Name = "cmbTestType";
			this.cmbTestType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbTestType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbTestType.Size = new System.Drawing.Size(217, 20);
			this.cmbTestType.TabIndex = 25;
			// 
			// cmbVulnrCat
			// 
			this.cmbVulnrCat.Location = new System.Drawing.Point(456, 150);
			this.cmbVulnrCat.Name = "cmbVulnrCat";
			this.cmbVulnrCat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbVulnrCat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbVulnrCat.Size = new System.Drawing.Size(261, 20);
			this.cmbVulnrCat.TabIndex = 24;
			// 
			// cmbCheckCat
			// 
			this.cmbCheckCat.Location = new System.Drawing.Point(456, 124);
			this.cmbCheckCat.Name = "cmbCheckCat";
			this.cmbCheckCat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbCheckCat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbCheckCat.Size = new System.Drawing.Size(261, 20);
			this.cmbCheckCat.TabIndex = 23;
			// 
			// cmbVender
			// 
			this.cmbVender.Location = new System.Drawing.Point(104, 124);
			this.cmbVender.Name = "cmbVender";
			this.cmbVender.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbVender.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbVender.Size = new System.Drawing.Size(217, 20);
			this.cmbVender.TabIndex = 22;
			// 
			// cmbRiskLevel
			// 
			this.cmbRiskLevel.Location = new System.Drawing.Point(104, 150);
			this.cmbRiskLevel.Name = "cmbRiskLevel";
			this.cmbRiskLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbRiskLevel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbRiskLevel.Size = new System.Drawing.Size(217, 20);
			this.cmbRiskLevel.TabIndex = 21;
			// 
			// lblVender
			// 
			this.lblVender.Location = new System.Drawing.Point(17, 127);
			this.lblVender.Name = "lblVender";
			this.lblVender.Size = new System.Drawing.Size(34, 13);
			this.lblVender.TabIndex = 20;
			this.lblVender.Text = "Vender";
			// 
			// lblCheckCat
			// 
			this.lblCheckCat.Location = new System.Drawing.Point(373, 127);
			this.lblCheckCat.Name = "lblCheckCat";
			this.lblCheckCat.Size = new System.Drawing.Size(77, 13);
			this.lblCheckCat.TabIndex = 19;
			this.lblCheckCat.Text = "Check Category";
			// 
			// lblVulnrCat
			// 
			this.lblVulnrCat.Location = new System.Drawing.Point(344, 153);
			this.lblVulnrCat.Name = "lblVulnrCat";
			this.lblVulnrCat.Size = new System.Drawing.Size(106, 13);
			this.lblVulnrCat.TabIndex = 18;
			this.lblVulnrCat.Text = "Vulnerability Category";
			// 
			// lblPolicyDesc
			// 
			this.lblPolicyDesc.Location = new System.Drawing.Point(17, 101);
			this.lblPolicyDesc.Name = "lblPolicyDesc";
			this.lblPolicyDesc.Size = new System.Drawing.Size(83, 13);
			this.lblPolicyDesc.TabIndex = 17;
			this.lblPolicyDesc.Text = "Policy Description";
			// 
			// lblTestType
			// 
			this.lblTestType.Location = new System.Drawing.Point(17, 181);
			this.lblTestType.Name = "lblTestType";
			this.lblTestType.Size = new System.Drawing.Size(48, 13);
			this.lblTestType.TabIndex = 16;
			this.lblTestType.Text = "Test Type";
			// 
			// lblVulnrStatus
			// 
			this.lblVulnrStatus.Location = new System.Drawing.Point(358, 179);
			this.lblVulnrStatus.Name = "lblVulnrStatus";
			this.lblVulnrStatus.Size = new System.Drawing.Size(92, 13);
			this.lblVulnrStatus.TabIndex = 15;
			this.lblVulnrStatus.Text = "Vulnerablilty Status";
			// 
			// lblCause
			// 
			this.lblCause.Location = new System.Drawing.Point(17, 75);
			this.lblCause.Name = "lblCause";
			this.lblCause.Size = new System.Drawing.Size(30, 13);
			this.lblCause.TabIndex = 14;
			this.lblCause.Text = "Cause";
			// 
			// lblRiskLevel
			// 
			this.lblRiskLevel.Location = new System.Drawing.Point(17, 153);
			this.lblRiskLevel.Name = "lblRiskLevel";
			this.lblRiskLevel.Size = new System.Drawing.Size(47, 13);
			this.lblRiskLevel.TabIndex = 13;
			this.lblRiskLevel.Text = "Risk Level";
			// 
			// txtCause
			// 
			this.txtCause.Location = new System.Drawing.Point(104, 72);
			this.txtCause.Name = "txtCause";
			this.txtCause.Size = new System.Drawing.Size(613, 20);
			this.txtCause.TabIndex = 12;
			// 
			// lblRefURL
			// 
			this.lblRefURL.Location = new System.Drawing.Point(225, 49);
			this.lblRefURL.Name = "lblRefURL";
			this.lblRefURL.Size = new System.Drawing.Size(43, 13);
			this.lblRefURL.TabIndex = 9;
			this.lblRefURL.Text = "Ref. URL";
			// 
			// txtRefURL
			// 
			this.txtRefURL.Location = new System.Drawing.Point(274, 46);
			this.txtRefURL.Name = "txtRefURL";
			this.txtRefURL.Size = new System.Drawing.Size(443, 20);
			this.txtRefURL.TabIndex = 8;
			// 
			// lblRefCode
			// 
			this.lblRefCode.Location = new System.Drawing.Point(17, 49);
			this.lblRefCode.Name = "lblRefCode";
			this.lblRefCode.Size = new System.Drawing.Size(49, 13);
			this.lblRefCode.TabIndex = 7;
			this.lblRefCode.Text = "Ref. Code";
			// 
			// txtRefCode
			// 
			this.txtRefCode.Location = new System.Drawing.Point(104, 46);
			this.txtRefCode.Name = "txtRefCode";
			this.txtRefCode.Size = new System.Drawing.Size(115, 20);
			this.txtRefCode.TabIndex = 6;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(17, 23);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(35, 13);
			this.lblVersion.TabIndex = 5;
			this.lblVersion.Text = "Version";
			// 
			// txtVersion
			// 
			this.txtVersion.Location = new System.Drawing.Point(104, 20);
			this.txtVersion.Name = "txtVersion";
			this.txtVersion.Size = new System.Drawing.Size(613, 20);
			this.txtVersion.TabIndex = 4;
			// 
			// btnImport
			// 
			this.btnImport.Location = new System.Drawing.Point(10, 437);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(160, 23);
			this.btnImport.TabIndex = 3;
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// pnlProduct
			// 
			this.pnlProduct.Controls.Add(this.lblSummary);
			this.pnlProduct.Controls.Add(this.lblSummaryH);
			this.pnlProduct.Controls.Add(this.lstDefaultProfiles);
			this.pnlProduct.Controls.Add(this.lblDefaultProfiles);
			this.pnlProduct.Controls.Add(this.lblNavCounter);
			this.pnlProduct.Controls.Add(this.cmbProduct);
			this.pnlProduct.Controls.Add(this.btnNext);
			this.pnlProduct.Controls.Add(this.labelControl4);
			this.pnlProduct.Controls.Add(this.btnPrevious);
			this.pnlProduct.Controls.Add(this.btnUpdate);
			this.pnlProduct.Location = new System.Drawing.Point(10, 24);
			this.pnlProduct.Name = "pnlProduct";
			this.pnlProduct.Size = new System.Drawing.Size(160, 393);
			this.pnlProduct.TabIndex = 5;
			// 
			// lblSummary
			// 
			this.lblSummary.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblSummary.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblSummary.Location = new System.Drawing.Point(5, 216);
			this.lblSummary.Name = "lblSummary";
			this.lblSummary.Size = new System.Drawing.Size(150, 124);
			this.lblSummary.TabIndex = 10;
			// 
			// lblSummaryH
			// 
			this.lblSummaryH.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblSummaryH.Location = new System.Drawing.Point(5, 197);
			this.lblSummaryH.Name = "lblSummaryH";
			this.lblSummaryH.Size = new System.Drawing.Size(150, 13);
			this.lblSummaryH.TabIndex = 9;
			this.lblSummaryH.Text = "Summary:";
			// 
			// lstDefaultProfiles
			// 
			this.lstDefaultProfiles.Location = new System.Drawing.Point(5, 76);
			this.lstDefaultProfiles.Name = "lstDefaultProfiles";
			this.lstDefaultProfiles.Size = new System.Drawing.Size(150, 115);
			this.lstDefaultProfiles.TabIndex = 7;
			// 
			// lblDefaultProfiles
			// 
			this.lblDefaultProfiles.Location = new System.Drawing.Point(5, 57);
			this.lblDefaultProfiles.Name = "lblDefaultProfiles";
			this.lblDefaultProfiles.Size = new System.Drawing.Size(77, 13);
			this.lblDefaultProfiles.TabIndex = 6;
			this.lblDefaultProfiles.Text = "Default Profiles:";
			// 
			// lblNavCounter
			// 
			this.lblNavCounter.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lblNavCounter.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblNavCounter.Location = new System.Drawing.Point(5, 372);
			this.lblNavCounter.Name = "lblNavCounter";
			this.lblNavCounter.Size = new System.Drawing.Size(150, 13);
			this.lblNavCounter.TabIndex = 5;
			this.lblNavCounter.Text = "/";
			// 
			// cmbProduct
			// 
			this.cmbProduct.Location = new System.Drawing.Point(5, 31);
			this.cmbProduct.Name = "cmbProduct";
			this.cmbProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbProduct.Properties.Items.AddRange(new object[] {
            "Windows",
            "Oracle",
            "SQL",
            "Cisco"});
			this.cmbProduct.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbProduct.Size = new System.Drawing.Size(150, 20);
			this.cmbProduct.TabIndex = 4;
			this.cmbProduct.SelectedIndexChanged += new System.EventHandler(this.cmbProduct_SelectedIndexChanged);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(129, 346);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(26, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = ">";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new System.Drawing.Point(5, 12);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(41, 13);
			this.labelControl4.TabIndex = 2;
			this.labelControl4.Text = "Product:";
			// 
			// btnPrevious
			// 
			this.btnPrevious.Location = new System.Drawing.Point(5, 346);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(26, 23);
			this.btnPrevious.TabIndex = 2;
			this.btnPrevious.Text = "<";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnUpdate
			// 
			this.btnUpdate.Location = new System.Drawing.Point(37, 346);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(86, 23);
			this.btnUpdate.TabIndex = 0;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			// 
			// lblProgessStatus
			// 
			this.lblProgessStatus.Location = new System.Drawing.Point(176, 423);
			this.lblProgessStatus.Name = "lblProgessStatus";
			this.lblProgessStatus.Size = new System.Drawing.Size(35, 13);
			this.lblProgessStatus.TabIndex = 4;
			this.lblProgessStatus.Text = "Status:";
			this.lblProgessStatus.TextChanged += new System.EventHandler(this.lblProgessStatus_TextChanged);
			// 
			// pgProgress
			// 
			this.pgProgress.Location = new System.Drawing.Point(176, 442);
			this.pgProgress.Name = "pgProgress";
			this.pgProgress.Properties.ShowTitle = true;
			this.pgProgress.Size = new System.Drawing.Size(740, 18);
			this.pgProgress.TabIndex = 3;
			this.pgProgress.PositionChanged += new System.EventHandler(this.pgProgress_PositionChanged);
			// 
			// pnlDefinition
			// 
			this.pnlDefinition.Controls.Add(this.lblClass);
			this.pnlDefinition.Controls.Add(this.cmbDefinitionsID);
			this.pnlDefinition.Controls.Add(this.labelControl2);
			this.pnlDefinition.Controls.Add(this.txtDefName);
			this.pnlDefinition.Controls.Add(this.labelControl3);
			this.pnlDefinition.Location = new System.Drawing.Point(176, 24);
			this.pnlDefinition.Name = "pnlDefinition";
			this.pnlDefinition.Size = new System.Drawing.Size(740, 63);
			this.pnlDefinition.TabIndex = 0;
			// 
			// lblClass
			// 
			this.lblClass.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblClass.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lblClass.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblClass.Location = new System.Drawing.Point(535, 11);
			this.lblClass.Name = "lblClass";
			this.lblClass.Size = new System.Drawing.Size(197, 13);
			this.lblClass.TabIndex = 4;
			// 
			// cmbDefinitionsID
			// 
			this.cmbDefinitionsID.Location = new System.Drawing.Point(73, 9);
			this.cmbDefinitionsID.Name = "cmbDefinitionsID";
			this.cmbDefinitionsID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.cmbDefinitionsID.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbDefinitionsID.Size = new System.Drawing.Size(223, 20);
			this.cmbDefinitionsID.TabIndex = 3;
			this.cmbDefinitionsID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmbDefinitions_ButtonClick);
			this.cmbDefinitionsID.SelectedIndexChanged += new System.EventHandler(this.cmbDefinitions_SelectedIndexChanged);
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(8, 12);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(59, 13);
			this.labelControl2.TabIndex = 0;
			this.labelControl2.Text = "Definition ID";
			// 
			// txtDefName
			// 
			this.txtDefName.Location = new System.Drawing.Point(73, 35);
			this.txtDefName.Name = "txtDefName";
			this.txtDefName.Size = new System.Drawing.Size(659, 20);
			this.txtDefName.TabIndex = 2;
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new System.Drawing.Point(8, 38);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(27, 13);
			this.labelControl3.TabIndex = 3;
			this.labelControl3.Text = "Name";
			// 
			// txtIdenficationStringDecrupt
			// 
			this.txtIdenficationStringDecrupt.Location = new System.Drawing.Point(3, 162);
			this.txtIdenficationStringDecrupt.Name = "txtIdenficationStringDecrupt";
			this.txtIdenficationStringDecrupt.Size = new System.Drawing.Size(728, 131);
			this.txtIdenficationStringDecrupt.TabIndex = 19;
			// 
			// frmOvalParsar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(922, 515);
			this.Controls.Add(this.grpMain);
			this.Controls.Add(this.pnlFile);
			this.Name = "frmOvalParsar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Oval XML Parsar";
			this.Load += new System.EventHandler(this.frmOvalParsar_Load);
			((System.ComponentModel.ISupportInitialize)(this.pnlFile)).EndInit();
			this.pnlFile.ResumeLayout(false);
			this.pnlFile.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).EndInit();
			this.grpMain.ResumeLayout(false);
			this.grpMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbcDefInfo)).EndInit();
			this.tbcDefInfo.ResumeLayout(false);
			this.TabSummary.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSummary.Properties)).EndInit();
			this.TabOverview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtOverview.Properties)).EndInit();
			this.TabDescription.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
			this.TabHTML.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtHTML.Properties)).EndInit();
			this.TabCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtCriteriaResult.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCriteria.Properties)).EndInit();
			this.TabCriteriaGrd.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdCriteria)).EndInit();
			this.TabVariable.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdVariable)).EndInit();
			this.TabIdentification.ResumeLayout(false);
			this.TabIdentification.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbIdenficationType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIdenficationString.Properties)).EndInit();
			this.TabSolution.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtSolution.Properties)).EndInit();
			this.TabInfo.ResumeLayout(false);
			this.TabInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseCrashing.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseMultiLocking.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseSingleLocking.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCauseLoging.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPolicyDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVulnrStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbTestType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVulnrCat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbCheckCat.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbVender.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbRiskLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCause.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRefURL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRefCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVersion.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlProduct)).EndInit();
			this.pnlProduct.ResumeLayout(false);
			this.pnlProduct.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstDefaultProfiles)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbProduct.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pgProgress.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlDefinition)).EndInit();
			this.pnlDefinition.ResumeLayout(false);
			this.pnlDefinition.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbDefinitionsID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtDefName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtIdenficationStringDecrupt.Properties)).EndInit();
			this.ResumeLayout(false);

		}
        #endregion

        #region "Update Process"
        /// <summary>
        /// Batch update that runs without user input. It reads day ranges from updateLog.xml,
        /// scrapes new and modified definition ids page by page, downloads and imports each
        /// definition, then stamps today's date into updateLog.xml. Every failure is logged to
        /// Program.ErrorFilePath and ends the application instead of showing a dialog, except that
        /// a parse failure inside LoadXml still pops up a message box.
        /// </summary>
        public void updateProcess()
        {
            // Starts from empty dictionaries and tables, because LoadXml only adds entries.
            Reset();
            // Reloaded here because this method may run without frmOvalParsar_Load having filled
            // it first.
            DefaultProfiles = GlobalDelareration.DBAccess.ExecuteDataTable("SELECT * FROM AUPRF WHERE VCCUST = 'N'");
            // Usually one range; three ranges the first time or after a long gap (see
            // nooFdayslist).
            List<string> days = nooFdayslist();
            try
            {
                foreach (string day in days)
                {
                    // A range whose result has a single page shows no pager.
                    newPageCount = 1;
                    // Reset for the same reason as newPageCount, before mtotalids can overwrite it
                    // from a pager line.
                    modifiedPageCount = 1;
                    // Both requests ask for page 1 of the range. Later pages are fetched below
                    // only if page 1 reported more.
                    string newurl = "https://oval.cisecurity.org/repository/latest-updates/results?date_range=" + day + "days&class=&page=1&type=new_definitions";
                    string modifiedurl = "https://oval.cisecurity.org/repository/latest-updates/results?date_range=" + day + "days&class=&page=1&type=modified_definitions";
                    // mtotalids and ntotalids both return the same mlistofIDs field, so each
                    // assignment leaves mcalc_ids pointing at one list that grows with every page
                    // and every range: modified ids first, then new ones. Duplicates are kept, so
                    // an id found in both lists is processed twice.
                    mcalc_ids = mtotalids(modifiedurl);
                    mcalc_ids = ntotalids(newurl);
                    // newPageCount was set from page 1's pager line. For example, a pager
                    // reporting 3 pages fetches pages 2 and 3 here.
                    if (newPageCount > 1)
                    {
                        for (int page = 2; page <= newPageCount; page++)
                        {
                            string pageurl = "https://oval.cisecurity.org/repository/latest-updates/results?date_range=" + day + "days&class=&page=" + page + "&type=new_definitions";
                            mcalc_ids = ntotalids(pageurl);
                        }
                    }
                    if (modifiedPageCount > 1)
                    {
                        for (int page = 2; page <= modifiedPageCount; page++)
                        {
                            string pageurl = "https://oval.cisecurity.org/repository/latest-updates/results?date_range=" + day + "days&class=&page=" + page + "&type=modified_definitions";
                            mcalc_ids = mtotalids(pageurl);
                        }
                    }
                }

                // No ids across all ranges means nothing to import. The run is logged and the
                // application exits without touching updateLog.xml, so the next run works from the
                // same last-update date.
                if (mcalc_ids.Count == 0)
                {
                    using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                    {
                        log.Write(System.DateTime.Now + " No. of ids are zero ");
                        log.Write(Environment.NewLine);
                    }
                    Application.Exit();
                    return;
                }

                // Turns each scraped link id into a full definition id. For example, an id
                // "p%q%r%sA42" splits on '%' into four pieces; the fourth, "sA42", splits on 'A'
                // to give "42", which is appended to the prefix. An id with fewer than four '%'
                // pieces, or no 'A' in the fourth, throws into the catch below and ends the run.
                foreach (string id in mcalc_ids)
                {
                    string prefix = "oval:org.cisecurity:def:";
                    string[] parts = id.Split('%');
                    string[] idparts = parts[3].Split('A');
                    FinalId.Add(prefix + idparts[1]);
                }

                if (FinalId.Count > 0)
                {
                    for (int k = 0; k < FinalId.Count; k++)
                    {
                        // One download per id. The body is decoded as UTF-8 and has to be a
                        // complete OVAL document, because criteria rows look up its tests, objects
                        // and states.
                        string url = "https://oval.cisecurity.org/repository/search/results/download??page=1&definition_id=" + FinalId[k] + "&title=&description=&reference_id=&platform=&product=0&contributor=0&organization=0&class=0&family=0&status=0 ";
                        WebClient webClient = new WebClient();
                        byte[] dData = webClient.DownloadData(url);
                        string strFileContents = System.Text.Encoding.UTF8.GetString(dData);
                        // Relies on the dictionaries being empty: the Reset at the top of this
                        // method and at the end of each iteration keeps exactly one downloaded
                        // document in memory at a time.
                        if (LoadXml(strFileContents))
                        {
                            GenerateCiscoIdentificationString();
                            products = productList();
                        }
                        else
                        {
                            // A parse failure stops the whole run here. LoadXml has already shown
                            // its message box, and neither the success log nor updateLog.xml is
                            // written.
                            return;
                        }

                        // Next sequence number for inserted Definitions rows. An empty table gives
                        // DBNull, which "as int?" turns into null and then 0. For example, a
                        // current maximum of 41 numbers the next two inserted definitions 42 and
                        // 43.
                        int counter = GlobalDelareration.DBAccess.ExecuteScalar("SELECT MAX([Count]) FROM Definitions") as int? ?? 0;
                        int updatecounter = 0;
                        string vulnrFilter = "";

                        // Maximum counts every loaded definition, but the bar only advances for
                        // definitions whose product code is in products, so it can stop short of
                        // full.
                        pgProgress.Position = 0;
                        pgProgress.Properties.Maximum = Definitions.Count;
                        GlobalDelareration.LogDate = DateTime.Now;
                        GlobalDelareration.LogFileName = url;
                        // Each entry has the form "code-name"; the digits before the first '-'
                        // select the definitions whose ProductCode matches. For example, "2-..."
                        // gives LookFor 2.
                        foreach (string Prd in products)
                        {
                            int LookFor = int.Parse(Prd.Substring(0, Prd.IndexOf('-')));
                            if (LookFor != 99)
                            {
                                var TempDefinitions = Definitions.Where(item => item.Value.ProductCode == LookFor);
                                foreach (KeyValuePair<string, OvalDefinition> Def in TempDefinitions)
                                {
                                    GlobalDelareration.LogDefinitionID = Def.Key;
                                    // Definition Update For Vulnerabilities
                                    if (Def.Value.Class == "vulnerability")
                                    {
                                        // Vulnerability definitions are matched to an existing
                                        // VULNR row; a match is updated and no match is inserted.
                                        // Either way, the product's default profiles get matching
                                        // APDET rows.
                                        lblProgessStatus.Text = "Status: Searching Vulnerability " + Def.Key + " in Database...";
                                        // RefCode (column VCVLCVER) is the preferred key; without
                                        // one the match is on RefSource (column TXVLREFR). The
                                        // same vulnrFilter is reused after an INSERT to read back
                                        // the new row's code, so both columns must be written by
                                        // the INSERT, which they are.
                                        if (Def.Value.RefCode != null && Def.Value.RefCode != "")
                                        {
                                            vulnrFilter = "VCVLCVER = '" + EscapeSql(Def.Value.RefCode) + "'";
                                        }
                                        else if (Def.Value.RefSource != null || Def.Value.RefSource != "")
                                        {
                                            vulnrFilter = "TXVLREFR = '" + EscapeSql(Def.Value.RefSource) + "'";
                                        }
                                        // SQL COUNT(*) returns an int, so the cast holds. Any
                                        // match selects the update path, and only the first
                                        // matching row's code is used.
                                        if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM VULNR WHERE " + vulnrFilter) > 0)
                                        {
                                            DataTable dttemp = GlobalDelareration.DBAccess.ExecuteDataTable("SELECT [INVLCODE],[INRLCODE],[TXVLFIXS] FROM VULNR WHERE " + vulnrFilter);
                                            int code = (int)dttemp.Rows[0][0];
                                            // Risk level and fix text already stored in VULNR
                                            // override the values parsed from the XML. They are
                                            // then written back unchanged, so stored values are
                                            // kept across updates; empty cells leave the parsed
                                            // values.
                                            if (dttemp.Rows[0][1] != null && dttemp.Rows[0][1].ToString() != "") Def.Value.RiskLevel = (int)dttemp.Rows[0][1];
                                            if (dttemp.Rows[0][2] != null && dttemp.Rows[0][2].ToString() != "")
                                            {
                                                Def.Value.Solution = dttemp.Rows[0][2].ToString();
                                            }
                                            lblProgessStatus.Text = "Status: Updating Vulnerability " + code + " of " + Def.Key + "...";
                                            // Rewrites every column from the parsed definition.
                                            // Title, Summary, Overview, PolicyDescription and
                                            // Description call Replace directly and so must not be
                                            // null; the other text values go through EscapeSql,
                                            // which writes '' for null. Codes go in unquoted and
                                            // the four flags as 1 or 0.
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE VULNR SET [VCVLNAME] = '" + Def.Value.Title.Replace("'", "''") + "',[TXVLSUMR] = '" + Def.Value.Summary.Replace("'", "''") + "',[TXVLOVER] = '" + Def.Value.Overview.Replace("'", "''") + "',[TXVLREFR] = '" + EscapeSql(Def.Value.RefSource) + "',[TXVLHTML] = '" + EscapeSql(Def.Value.HTML) + "',[TXVLFIXS] = '" + EscapeSql(Def.Value.Solution) + "',[TXVLVRSN] = '" + EscapeSql(Def.Value.Platform) + "',[INRLCODE] = " + Def.Value.RiskLevel + ",[INPRCODE] = " + Def.Value.ProductCode + ",[INVNCODE] = " + Def.Value.Vendor + ",[INCKCODE] = " + Def.Value.CheckCategory + ",[INCVCODE] = " + Def.Value.VulnrCategory + ",[TXVLPDES] = '" + Def.Value.PolicyDescription.Replace("'", "''") + "',[TXVLDESC] = '" + Def.Value.Description.Replace("'", "''") + "',[INTYCODE] = " + Def.Value.TestType + ",[INVLCLOG] = " + (Def.Value.CausesLoging ? 1 : 0) + ",[INVLCSLK] = " + (Def.Value.CausesSingleLocking ? 1 : 0) + ",[INVLCMLK] = " + (Def.Value.CausesMultiLocking ? 1 : 0) + ",[INCLCRAH] = " + (Def.Value.CausesCrashing ? 1 : 0) + ",[VCVLCVER] = '" + EscapeSql(Def.Value.RefCode) + "',[INYSCODE] = " + Def.Value.VulnrStatus + ",[INCLCUSE] = '" + EscapeSql(Def.Value.Cause) + "',[INIDCODE] = " + Def.Value.IdentificationType + ",[VCVLSTRG] = '" + EscapeSql(Def.Value.IdentificationString) + "' WHERE [INVLCODE] = " + code);
                                            // DataTable.Select uses the filter expression
                                            // "INPRCODE=n" to pick the default profiles registered
                                            // for this product code.
                                            DataRow[] rows = DefaultProfiles.Select("INPRCODE=" + LookFor);
                                            foreach (DataRow dr in rows)
                                            {
                                                lblProgessStatus.Text = "Status: Updating " + dr[1] + " Profile of Vulnerability " + code + "...";
                                                // Only the profile's classification columns are
                                                // refreshed. Column 0 of the profile row is used as
                                                // both INAPCODE and INPDFROM when locating the APDET
                                                // row for this vulnerability.
                                                GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE APDET SET[INRLCODE] = " + Def.Value.RiskLevel + ",[INCKCODE] = " + Def.Value.CheckCategory + ",[INCVCODE] = " + Def.Value.VulnrCategory + ",[INYSCODE] = " + Def.Value.VulnrStatus + " WHERE [INAPCODE] = " + dr[0] + " AND [INPDFROM] = " + dr[0] + " AND [INVLCODE] = " + code);
                                            }
                                        }
                                        else
                                        {
                                            lblProgessStatus.Text = "Status: Inserting Vulnerability " + Def.Key + "...";
                                            // Same column set and the same null rules as the
                                            // UPDATE above. INVLCODE is not supplied and is read
                                            // back afterwards.
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO VULNR ([VCVLNAME],[TXVLSUMR],[TXVLOVER],[TXVLREFR],[TXVLHTML],[TXVLFIXS],[TXVLVRSN],[INRLCODE],[INPRCODE],[INVNCODE],[INCKCODE],[INCVCODE],[TXVLPDES],[TXVLDESC],[INTYCODE],[INVLCLOG],[INVLCSLK],[INVLCMLK],[INCLCRAH],[VCVLCVER],[INYSCODE],[INCLCUSE],[INIDCODE],[VCVLSTRG]) VALUES('" + Def.Value.Title.Replace("'", "''") + "','" + Def.Value.Summary.Replace("'", "''") + "','" + Def.Value.Overview.Replace("'", "''") + "','" + EscapeSql(Def.Value.RefSource) + "','" + EscapeSql(Def.Value.HTML) + "','" + EscapeSql(Def.Value.Solution) + "','" + EscapeSql(Def.Value.Platform) + "'," + Def.Value.RiskLevel + "," + Def.Value.ProductCode + "," + Def.Value.Vendor + "," + Def.Value.CheckCategory + "," + Def.Value.VulnrCategory + ",'" + Def.Value.PolicyDescription.Replace("'", "''") + "','" + Def.Value.Description.Replace("'", "''") + "'," + Def.Value.TestType + "," + (Def.Value.CausesLoging ? 1 : 0) + "," + (Def.Value.CausesSingleLocking ? 1 : 0) + "," + (Def.Value.CausesMultiLocking ? 1 : 0) + "," + (Def.Value.CausesCrashing ? 1 : 0) + ",'" + EscapeSql(Def.Value.RefCode) + "'," + Def.Value.VulnrStatus + ",'" + EscapeSql(Def.Value.Cause) + "'," + Def.Value.IdentificationType + ",'" + EscapeSql(Def.Value.IdentificationString) + "')");
                                            DataRow[] rows = DefaultProfiles.Select("INPRCODE=" + LookFor);
                                            foreach (DataRow dr in rows)
                                            {
                                                // The insert does not return the new INVLCODE, so it
                                                // is read back with the same filter, once per
                                                // profile. ExecuteScalar yields the first column of
                                                // the first row, so if several VULNR rows match,
                                                // whichever comes first is used.
                                                int code = (int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT [INVLCODE] FROM VULNR WHERE " + vulnrFilter);
                                                // DTPDLAST is written from DateTime.Now's default
                                                // string form, so its text follows the current
                                                // culture. The profile-specific name and text
                                                // columns are left null.
                                                GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO APDET ([INAPCODE],[INPDFROM],[INVLCODE],[DTPDLAST],[VCPDNAME],[TXPDSUMR],[TXPDOVER],[TXPDREFR],[TXPDHTML],[INRLCODE],[INCKCODE],[INCVCODE],[INYSCODE])VALUES (" + dr[0] + "," + dr[0] + "," + code + ",'" + DateTime.Now + "',null,null,null,null,null," + Def.Value.RiskLevel + "," + Def.Value.CheckCategory + "," + Def.Value.VulnrCategory + "," + Def.Value.VulnrStatus + ")");
                                            }
                                        }
                                    }
                                    // Definition Update For Oracle
                                    if (Def.Value.ProductCode == 2)
                                    {
                                        // Product code 2 definitions are also mirrored into the
                                        // Definitions table together with their flattened
                                        // criteria. This runs in addition to the vulnerability
                                        // branch above, so a code 2 vulnerability goes through
                                        // both.
                                        lblProgessStatus.Text = "Status: Searching Definition " + Def.Key + " in Database...";
                                        // Upsert keyed on DefinitionId. An existing row keeps its
                                        // Count value, and Status is set to 'TRUE' in both paths.
                                        if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM Definitions WHERE DefinitionId = '" + EscapeSql(Def.Key) + "'") > 0)
                                        {
                                            lblProgessStatus.Text = "Status: Updating Definition " + Def.Key + "...";
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE Definitions SET [Title] = '" + Def.Value.Title.Replace("'", "''") + "',[Description] = '" + Def.Value.Description.Replace("'", "''") + "',[Platform] = '" + EscapeSql(Def.Value.Platform) + "',[CVEId] = '" + EscapeSql(Def.Value.RefCode) + "',[CVERef] = '" + EscapeSql(Def.Value.RefSource) + "',[Status] = 'TRUE' WHERE [DefinitionId] = '" + EscapeSql(Def.Key) + "'");
                                        }
                                        else
                                        {
                                            // Only new definitions consume a sequence number, so
                                            // counter tracks MAX([Count]) plus the inserts made
                                            // for this document.
                                            counter++;
                                            lblProgessStatus.Text = "Status: Inserting Definition " + Def.Key + "...";
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO Definitions([DefinitionId],[Count],[Title],[Description],[Platform],[CVEId],[CVERef],[Status]) Values('" + EscapeSql(Def.Key) + "'," + counter.ToString() + ",'" + Def.Value.Title.Replace("'", "''") + "','" + Def.Value.Description.Replace("'", "''") + "','" + EscapeSql(Def.Value.Platform) + "','" + EscapeSql(Def.Value.RefCode) + "','" + EscapeSql(Def.Value.RefSource) + "','TRUE')");
                                        }
                                        // FillCriteriaTable stamps SelKey into each row's
                                        // Defination_ID column, so SelKey must name this
                                        // definition first. It also clears CritTab and CritVarTab,
                                        // dropping the previous definition's rows.
                                        SelKey = Def.Key;
                                        FillCriteriaTable(Def.Value.Criteria);
                                        lblProgessStatus.Text = "Status: Searching Definition " + Def.Key + " Criterias in Database...";
                                        GlobalDelareration.DBAccess.ExecuteNonQuery("SELECT * FROM Criteria");
                                        // Criteria rows are replaced wholesale: old rows for the
                                        // definition are deleted, then every CritTab row is
                                        // inserted, so the table mirrors the latest XML, including
                                        // removed criteria.
                                        if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM Criteria WHERE Definition_Id = '" + EscapeSql(Def.Key) + "'") > 0)
                                        {
                                            lblProgessStatus.Text = "Status: Deleting Definition " + Def.Key + " Old Criterias...";
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("DELETE FROM Criteria WHERE Definition_Id = '" + EscapeSql(Def.Key) + "'");
                                        }
                                        lblProgessStatus.Text = "Status: Inserting Definition " + Def.Key + " Criterias...";
                                        // dr[0] to dr[9] follow the constructor's column order.
                                        // CriteriaNo goes in unquoted as a number; ObjectString
                                        // and StateString carry the raw XML of the object and
                                        // state.
                                        if (CritTab.Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in CritTab.Rows)
                                            {
                                                GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO Criteria([CriteriaNo],[Definition_Id],[CriteriaType],[Reference],[Operator],[Level],[Object_Ref],[State_Ref],[ObjectString],[StateString]) VALUES(" + dr[0] + ",'" + EscapeSql(dr[1]) + "','" + EscapeSql(dr[2]) + "','" + EscapeSql(dr[3]) + "','" + EscapeSql(dr[4]) + "','" + EscapeSql(dr[5]) + "','" + EscapeSql(dr[6]) + "','" + EscapeSql(dr[7]) + "','" + dr[8].ToString().Replace("'", "''") + "','" + dr[9].ToString().Replace("'", "''") + "')");
                                            }
                                        }
                                        if (CritVarTab.Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in CritVarTab.Rows)
                                            {
                                                // CriteriaVariables rows are keyed by the pair
                                                // (Var_ref, Object_ref) and updated in place rather
                                                // than deleted, so rows for variables that are no
                                                // longer referenced remain.
                                                if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM CriteriaVariables WHERE Var_ref = '" + EscapeSql(dr[0]) + "' AND Object_ref = '" + EscapeSql(dr[1]) + "'") > 0)
                                                {
                                                    lblProgessStatus.Text = "Status: Updating Definition " + Def.Key + " Criterias Variable...";
                                                    GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE CriteriaVariables SET [RegistryPath] = '" + EscapeSql(dr[2]) + "',[RegistryValue] = '" + EscapeSql(dr[3]) + "',[UseValue] = '" + EscapeSql(dr[4]) + "',[Literal_Component] = '" + EscapeSql(dr[5]) + "' WHERE [Var_ref] = '" + EscapeSql(dr[0]) + "' AND [Object_ref] = '" + EscapeSql(dr[1]) + "'");
                                                }
                                                else
                                                {
                                                    lblProgessStatus.Text = "Status: Inserting Definition " + Def.Key + " Criterias Variable...";
                                                    GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO CriteriaVariables([Var_ref],[Object_ref],[RegistryPath],[RegistryValue],[UseValue],[Literal_Component]) VALUES('" + EscapeSql(dr[0]) + "','" + EscapeSql(dr[1]) + "','" + EscapeSql(dr[2]) + "','" + EscapeSql(dr[3]) + "','" + EscapeSql(dr[4]) + "','" + EscapeSql(dr[5]) + "')");
                                                }
                                            }
                                        }
                                    }
                                    // Counts every definition of a listed product, whether or not
                                    // either branch above wrote anything for it.
                                    pgProgress.Increment(1);
                                    updatecounter++;
                                }
                            }
                        }
                        // Empties the dictionaries before the next downloaded document. It also
                        // clears the form and disables grpMain.
                        Reset();
                    }

                    // Reached only when every id has been downloaded, parsed and written without
                    // an exception.
                    using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                    {
                        log.Write(System.DateTime.Now + " Successfully imported");
                        log.Write(Environment.NewLine);
                    }

                    // Writing today's date as dd/MM/yyyy is what makes the next run's nooFdayslist
                    // choose a shorter range. The format must stay in step with the ParseExact
                    // format there, and the file is saved once per settings node.
                    XmlDocument loaddoc = new XmlDocument();
                    loaddoc.Load(Application.StartupPath + "\\updateLog.xml");
                    XmlNodeList xnlist = loaddoc.SelectNodes("//settings");
                    foreach (XmlNode nd in xnlist)
                    {
                        nd.SelectSingleNode("updatedDate").InnerText = System.DateTime.Now.ToString("dd/MM/yyyy");
                        loaddoc.Save(Application.StartupPath + "\\updateLog.xml");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from scraping, downloading, parsing or SQL ends the whole run with
                // one log line. Rows already written for earlier definitions stay in the database.
                using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                {
                    log.Write(System.DateTime.Now + "Error*  " + ex.Message);
                    log.Write(Environment.NewLine);
                }
                Application.Exit();
            }
        }
        #endregion "Update Process"

        #region "Form Events"

        /// <summary>
        /// Fills every lookup combo from its database table as "code-name" items and loads the
        /// default profiles before the user can pick a product.
        /// </summary>
        private void frmOvalParsar_Load(object sender, EventArgs e)
        {

            FillCombo(cmbProduct, "PRDCT", "INPRCODE", "VCPRNAME");
            // Appended after the database products. Code 99 is excluded from the default-profile
            // list and from both import loops.
            cmbProduct.Properties.Items.Add("99-Others");
            FillCombo(cmbVender, "VNDOR", "INVNCODE", "VCVNNAME");
            FillCombo(cmbCheckCat, "CHKCT", "INCKCODE", "VCCKNAME");
            FillCombo(cmbRiskLevel, "RISKL", "INRLCODE", "VCRLDESC");
            FillCombo(cmbTestType, "TSTYP", "INTYCODE", "VCTYNAME");
            FillCombo(cmbVulnrStatus, "YSTTS", "INYSCODE", "VCYSDESC");
            FillCombo(cmbVulnrCat, "CHVUL", "INCVCODE", "VCCVDESC");
            // Carriage returns and line feeds are stripped in SQL so that multi-line descriptions
            // fit into a single combo item.
            FillCombo(cmbIdenficationType, "INDNT", "INIDCODE", "REPLACE(REPLACE(VCIDDESC, CHAR(10), '' ), CHAR(13), '')");
            // Same query as updateProcess, so both paths see the same profile set.
            DefaultProfiles = GlobalDelareration.DBAccess.ExecuteDataTable("SELECT * FROM AUPRF WHERE VCCUST = 'N'");
        }

        #endregion

        #region "New Functions"
        #region "Utilities"
        /// <summary>
        /// Builds items as "id-name" strings from the first two selected columns; the rest of the
        /// form recovers the id with GetComboValueID and the text with GetComboValueText. Table and
        /// column names are pasted into the SQL text, and every caller passes fixed literals.
        /// </summary>
        private void FillCombo(ComboBoxEdit Combo, string TableName, string IDCol, string NameCol)
        {
            Combo.Properties.Items.Clear();

            DataTable dtTemp = GlobalDelareration.DBAccess.ExecuteDataTable("SELECT " + IDCol + "," + NameCol + " FROM " + TableName);
            foreach (DataRow dr in dtTemp.Rows) Combo.Properties.Items.Add(dr[0].ToString() + "-" + dr[1].ToString());
        }

        /// <summary>
        /// Reads the number before the first '-'. For example, "12-High" gives 12 and "" gives -1;
        /// a non-empty value without '-' makes Substring throw.
        /// </summary>
        private int GetComboValueID(string Value)
        {
            if (Value != "") return Int32.Parse(Value.Substring(0, Value.IndexOf("-")));
            else return -1;
        }

        /// <summary>
        /// Returns everything after the first '-', so "2-Foo-Bar" gives "Foo-Bar". Without a '-',
        /// IndexOf returns -1 and the whole string comes back; "" gives null.
        /// </summary>
        private string GetComboValueText(string Value)
        {
            if (Value != "") return Value.Substring(Value.IndexOf("-") + 1);
            else return null;
        }

        /// <summary>
        /// Selects the first item whose prefix equals the id's text form, so "07-x" would not match
        /// 7. If nothing matches, the current selection is left alone, and FillData relies on
        /// ClearData having set it to -1. Every item must contain a '-' or Substring throws.
        /// </summary>
        private void SetComboValue(ComboBoxEdit Combo, int ID)
        {
            foreach (string Value in Combo.Properties.Items)
            {
                if (Value.Substring(0, Value.IndexOf("-")) == ID.ToString())
                {
                    Combo.SelectedItem = Value;
                    return;
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, for example it's
        /// becomes it''s; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(object Value)
        {
            return Value == null ? "" : Value.ToString().Replace("'", "''");
        }
        #endregion "Utilities"

        #region "Importing and Parsing"
        /// <summary>
        /// Loads a local OVAL file in place of the download path. Reset runs first so the
        /// dictionaries start empty, then the summary and the product code 3 identification strings
        /// are built from the new data.
        /// </summary>
        private void txtFilePath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Xml File (*.xml)|*.xml";
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Reset();
                txtFilePath.Text = openFileDialog.FileName;
                // ReadAllText errors are not caught here; only parsing errors are handled, inside
                // LoadXml.
                if (LoadXml(File.ReadAllText(openFileDialog.FileName)))
                {
                    FillSummary();
                    GenerateCiscoIdentificationString();
                }
            }
            // grpMain is enabled whether or not a file was chosen or parsed. tbcDefInfo stays
            // disabled until FillData loads a definition.
            grpMain.Enabled = true;
            tbcDefInfo.Enabled = false;
        }

        private void GenerateCiscoIdentificationString()
        {
            // Restricted to product code 3; definitions of other products keep whatever
            // IdentificationString they already had.
            var TempDefinitions = Definitions.Where(item => item.Value.ProductCode == 3);
            List<string> Part1, Part2;
            string String;
            foreach (KeyValuePair<string, OvalDefinition> Def in TempDefinitions)
            {
                Part1 = new List<string>();
                Part2 = new List<string>();
                String = "";
                foreach (Criteria Crit in Def.Value.Criteria)
                {
                    ManupulateCiscoCriteria(Crit, Part1, Part2, Def.Value.Platform);
                }

                foreach (string Part in Part1)
                {
                    String += Part;
                }
                // The '@' is always present, even when one or both lists are empty, so an empty
                // definition encrypts "@".
                String += "@";
                foreach (string Part in Part2)
                {
                    String += Part;
                }

                // Stored encrypted; FillData shows both this value and its decrypted form.
                // btnUpdate_Click copies the edit box back unchanged, so text typed there must
                // already be encrypted.
                Def.Value.IdentificationString = GlobalDelareration.Crypto.Encrypt(String);
            }
        }

        /// <summary>
        /// Walks one criteria node. It turns each state referenced by its criterion tests into a
        /// text fragment, adds line-based states to Part1 and version states to Part2, then
        /// recurses into sub-criteria with the same two lists, so fragments from the whole tree
        /// come out in document order.
        /// </summary>
        private void ManupulateCiscoCriteria(Criteria Crit, List<string> Part1, List<string> Part2, string Version)
        {
            string xmlData;
            string finalValue;
            string tempValue;
            Regex reg;
            Match mat;
            string tempValue1;
            foreach (Criterion Cri in Crit.Criterion)
            {
                // The Tests and States indexers throw if a reference is missing, and the exception
                // reaches the caller. A test without state references contributes nothing.
                foreach (string teststateref in Tests[Cri.TestRef].StateRef)
                {
                    xmlData = States[teststateref].XmlData;
                    finalValue = "";
                    tempValue = "";
                    // The branches test prefixes in order, and "<version55" has to be checked
                    // before "<version" because it also starts with "<version".
                    if (xmlData.StartsWith("<line"))
                    {
                        finalValue = "";
                        // "." does not cross line breaks, so each pattern matches within one line,
                        // from the first opening tag to the last closing tag on it.
                        reg = new Regex("<show_subcommand>.*</show_subcommand>");
                        mat = reg.Match(xmlData);
                        if (mat.Success)
                        {
                            tempValue = mat.Value.Replace("<show_subcommand>", "");
                            tempValue = tempValue.Replace("</show_subcommand>", "");
                            // Keeps the subcommand up to its first '-'. For example, "show
                            // running-config" becomes "show running: :".
                            finalValue = tempValue.Split('-')[0] + ": :";
                        }
                        // A platform tag follows: "ios-only:" or "pix-only:" for the two exact
                        // Version strings, " :" for anything else.
                        if (Version == "Cisco IOS") finalValue += "ios-only:";
                        else if (Version == "Cisco PIX") finalValue += "pix-only:";
                        else finalValue += " :";
                        // A plain config_line is appended after "=:". For example, "show running:
                        // :ios-only:" with config_line "ip http server" becomes "show running:
                        // :ios-only:=:ip http server".
                        reg = new Regex("<config_line>.*</config_line>");
                        mat = reg.Match(xmlData);
                        if (mat.Success)
                        {
                            tempValue = mat.Value.Replace("<config_line>", "");
                            tempValue = tempValue.Replace("</config_line>", "");
                            finalValue += "=:" + tempValue;
                        }
                        else // if not done then
                        {
                            // With an operation attribute, the value is used only when the tag is
                            // exactly operation="pattern match"; any other operation leaves the
                            // fragment without a "=:" part.
                            reg = new Regex("<config_line operation=.*</config_line>");
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                if (mat.Value.Contains("pattern match"))
                                {
                                    tempValue = mat.Value.Replace("<config_line operation=\"pattern match\">", "");
                                    tempValue = tempValue.Replace("</config_line>", "");
                                    finalValue += "=:" + tempValue;
                                }
                            }
                        }
                        // Joined to the previous Part1 fragment according to the enclosing
                        // criteria's operator (see AddCiscoIdentificationValue).
                        AddCiscoIdentificationValue(Part1, finalValue, Crit.Operator);
                    }
                    else if (xmlData.StartsWith("<version55"))
                    {
                        // A version55 state becomes either its version_string or a version built
                        // from major, minor, rebuild and subrebuild, such as "12.4([0-9])". An
                        // empty result is still added to Part2.
                        finalValue = "";
                        if (xmlData.Contains("<version_string"))
                        {
                            reg = new Regex("<version_string>.*</version_string>");
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                finalValue = mat.Value.Replace("<version_string>", "");
                                finalValue = finalValue.Replace("</version_string>", "");
                            }
                            else // if not found
                            {
                                // A version_string with an operation attribute is used only when
                                // the operation is "pattern match".
                                reg = new Regex("<version_string operation=.*</version_string>");
                                mat = reg.Match(xmlData);
                                if (mat.Success)
                                {
                                    if (mat.Value.Contains("pattern match"))
                                    {
                                        finalValue = mat.Value.Replace("<version_string operation=\"pattern match\">", "");
                                        finalValue = finalValue.Replace("</version_string>", "");
                                    }
                                }
                                else
                                {
                                    // Reached when the value spans several lines, so no
                                    // single-line regex matched. Everything from the opening tag
                                    // to the end of the XML is kept and the known tags are
                                    // stripped.
                                    if (xmlData.Contains("<version_string operation=\"pattern match\">"))
                                    {
                                        finalValue = xmlData.Substring(xmlData.IndexOf("<version_string operation=\"pattern match\">"));
                                        finalValue = finalValue.Replace("<version_string operation=\"pattern match\">", "");
                                        finalValue = finalValue.Replace("</version_string>", "");
                                        finalValue = finalValue.Replace("</version55_state>", "");
                                    }
                                }
                            }
                        }
                        else if (xmlData.Contains("<major_version"))
                        {
                            // Major Version
                            reg = new Regex("<major_version>.*</major_version>");
                            // The value comes from the plain tag, from an operation="pattern
                            // match" tag, or from a tag with a datatype attribute, in that order.
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                finalValue = mat.Value.Replace("<major_version>", "");
                                finalValue = finalValue.Replace("</major_version>", "");
                            }
                            else // if not found
                            {
                                if (xmlData.Contains("<major_version operation"))
                                {
                                    reg = new Regex("<major_version operation=.*</major_version>");
                                    mat = reg.Match(xmlData);
                                    if (mat.Success)
                                    {
                                        finalValue = mat.Value.Replace("<major_version operation=\"pattern match\">", "");
                                        finalValue = finalValue.Replace("</major_version>", "");
                                    }
                                }
                                else if (xmlData.Contains("<major_version datatype"))
                                {
                                    reg = new Regex("<major_version datatype=.*</major_version>");
                                    mat = reg.Match(xmlData);
                                    if (mat.Success)
                                    {
                                        tempValue = mat.Value;
                                        // Removes the opening tag with all its attributes. For
                                        // example, `<major_version
                                        // datatype="int">12</major_version>` leaves "12" once the
                                        // closing tag is removed too.
                                        reg = new Regex("<major_version datatype=.*\">");
                                        mat = reg.Match(tempValue);
                                        finalValue = tempValue.Replace(mat.Value, "");
                                        finalValue = finalValue.Replace("</major_version>", "");
                                    }
                                }
                            }
                            // Minor Version
                            reg = new Regex("<minor_version>.*</minor_version>");
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                // Appended after a '.', so major 12 and minor 4 give "12.4". The
                                // closing-tag Replace runs over the whole accumulated string.
                                finalValue += "." + mat.Value.Replace("<minor_version>", "");
                                finalValue = finalValue.Replace("</minor_version>", "");
                            }
                            else // if not found
                            {
                                if (xmlData.Contains("<minor_version operation"))
                                {
                                    reg = new Regex("<minor_version operation=.*</minor_version>");
                                    mat = reg.Match(xmlData);
                                    if (mat.Success)
                                    {
                                        finalValue += "." + mat.Value.Replace("<minor_version operation=\"pattern match\">", "");
                                        finalValue = finalValue.Replace("</minor_version>", "");
                                    }
                                }
                                else if (xmlData.Contains("<minor_version datatype"))
                                {
                                    reg = new Regex("<minor_version datatype=.*</minor_version>");
                                    mat = reg.Match(xmlData);
                                    if (mat.Success)
                                    {
                                        tempValue = mat.Value;
                                        reg = new Regex("<minor_version datatype=.*\">");
                                        mat = reg.Match(tempValue);
                                        finalValue += "." + tempValue.Replace(mat.Value, "");
                                        finalValue = finalValue.Replace("</minor_version>", "");
                                    }
                                }
                            }
                            // Rebuild
                            reg = new Regex("<rebuild>.*</rebuild>");
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                // A plain rebuild is wrapped in parentheses, so "12.4" and rebuild
                                // 9 give "12.4(9)". The closing tag sits inside the parentheses
                                // until the next Replace removes it.
                                finalValue += "(" + mat.Value.Replace("<rebuild>", "") + ")";
                                finalValue = finalValue.Replace("</rebuild>", "");
                            }
                            else // if not found
                            {
                                reg = new Regex("<rebuild .*</rebuild>");
                                mat = reg.Match(xmlData);
                                if (mat.Success)
                                {
                                    tempValue = mat.Value;
                                    // Matches the opening tag with its attributes, so it can be
                                    // removed from the whole element text below.
                                    reg = new Regex("<rebuild .*\">");
                                    mat = reg.Match(tempValue);
                                    if (tempValue.Contains("pattern match"))
                                    {
                                        finalValue += "(" + tempValue.Replace(mat.Value, "") + ")";
                                        finalValue = finalValue.Replace("</rebuild>", "");
                                    }
                                    else if (tempValue.Contains("less than or equal"))
                                    {
                                        tempValue1 = tempValue.Replace(mat.Value, "");
                                        tempValue1 = tempValue1.Replace("</rebuild>", "");
                                        // "less than or equal" becomes a range, so a limit of 9
                                        // appends "([0-9])". Operations other than pattern match,
                                        // less than or equal, or a datatype attribute add nothing.
                                        finalValue += "([0-" + tempValue1 + "])";
                                    }
                                    else if (tempValue.Contains("datatype"))
                                    {
                                        finalValue += "(" + tempValue.Replace(mat.Value, "") + ")";
                                        finalValue = finalValue.Replace("</rebuild>", "");
                                    }
                                }
                            }
                            // SubRebuild
                            reg = new Regex("<subrebuild>.*</subrebuild>");
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                // Subrebuild has no separator and follows the rebuild's closing
                                // parenthesis directly, for example "12.2(33)" plus "b" gives
                                // "12.2(33)b".
                                finalValue += mat.Value.Replace("<subrebuild>", "");
                                finalValue = finalValue.Replace("</subrebuild>", "");
                            }
                            else // if not found
                            {
                                reg = new Regex("<subrebuild .*</subrebuild>");
                                mat = reg.Match(xmlData);
                                if (mat.Success)
                                {
                                    tempValue = mat.Value;
                                    reg = new Regex("<subrebuild .*\">");
                                    mat = reg.Match(tempValue);
                                    if (tempValue.Contains("pattern match"))
                                    {
                                        finalValue += tempValue.Replace(mat.Value, "");
                                        finalValue = finalValue.Replace("</subrebuild>", "");
                                    }
                                    else if (tempValue.Contains("less than or equal"))
                                    {
                                        tempValue1 = tempValue.Replace(mat.Value, "");
                                        tempValue1 = tempValue1.Replace("</subrebuild>", "");
                                        // Same range form as rebuild, but without parentheses: a
                                        // limit of 5 appends "[0-5]".
                                        finalValue += "[0-" + tempValue1 + "]";
                                    }
                                    else if (tempValue.Contains("datatype"))
                                    {
                                        finalValue += tempValue.Replace(mat.Value, "");
                                        finalValue = finalValue.Replace("</subrebuild>", "");
                                    }
                                }
                            }
                        }
                        // Part2 fragments are always joined with ',', whatever operator the
                        // criteria uses.
                        AddCiscoIdentificationValue(Part2, finalValue, ",");
                    }
                    else if (xmlData.StartsWith("<version"))
                    {
                        // Other version states use pix_release, or else major_release: either the
                        // plain tag or an operation="pattern match" tag.
                        finalValue = "";
                        if (xmlData.Contains("<pix_release"))
                        {
                            reg = new Regex("<pix_release>.*</pix_release>");
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                finalValue = mat.Value.Replace("<pix_release>", "");
                                finalValue = finalValue.Replace("</pix_release>", "");
                            }
                            else // if not found
                            {
                                reg = new Regex("<pix_release operation=.*</pix_release>");
                                mat = reg.Match(xmlData);
                                if (mat.Success)
                                {
                                    if (mat.Value.Contains("pattern match"))
                                    {
                                        finalValue = mat.Value.Replace("<pix_release operation=\"pattern match\">", "");
                                        finalValue = finalValue.Replace("</pix_release>", "");
                                    }
                                }
                            }
                        }
                        else if (xmlData.Contains("<major_release"))
                        {
                            reg = new Regex("<major_release>.*</major_release>");
                            mat = reg.Match(xmlData);
                            if (mat.Success)
                            {
                                finalValue = mat.Value.Replace("<major_release>", "");
                                finalValue = finalValue.Replace("</major_release>", "");
                            }
                            else // if not found
                            {
                                reg = new Regex("<major_release operation=.*</major_release>");
                                mat = reg.Match(xmlData);
                                if (mat.Success)
                                {
                                    if (mat.Value.Contains("pattern match"))
                                    {
                                        finalValue = mat.Value.Replace("<major_release operation=\"pattern match\">", "");
                                        finalValue = finalValue.Replace("</major_release>", "");
                                    }
                                }
                            }
                        }
                        AddCiscoIdentificationValue(Part2, finalValue, ",");
                    }
                }
            }

            // Sub-criteria share the same lists, so their fragments are joined to the parent's
            // with the sub-criteria's own operator.
            foreach (Criteria SubCrit in Crit.SubCriteria)
            {
                ManupulateCiscoCriteria(SubCrit, Part1, Part2, Version);
            }
        }

        /// <summary>
        /// Appends a joiner to the previous fragment, then adds the new value, so the last fragment
        /// never carries a trailing joiner. A "," operator appends ","; "AND" appends " O "; "OR"
        /// appends " A "; any other operator appends " O ". For example, ["a"] plus "b" under "OR"
        /// becomes ["a A ", "b"]. The first value is added as it is.
        /// </summary>
        private void AddCiscoIdentificationValue(List<string> List, string Value, string Operator)
        {
            if (List.Count > 0)
            {
                if (Operator != ",")
                {
                    if (Operator == "AND")
                    {
                        List[List.Count - 1] = List[List.Count - 1] + " O ";
                    }
                    else if (Operator == "OR")
                    {
                        List[List.Count - 1] = List[List.Count - 1] + " A ";
                    }
                    else
                    {
                        List[List.Count - 1] = List[List.Count - 1] + " O ";
                    }
                }
                else
                {
                    List[List.Count - 1] = List[List.Count - 1] + Operator;
                }
            }
            List.Add(Value);
        }
        #endregion "Importing and Parsing"

        #region "Loading Data"
        /// <summary>
        /// Lists the total number of definitions and one count per product combo item. For example,
        /// three definitions with ProductCode 1 and none with 99 show "...: 3" and "...: 0" on
        /// separate lines. Definitions whose code matches no item are only in the total.
        /// </summary>
        private void FillSummary()
        {
            lblSummary.Text = Environment.NewLine + "Total Definitions: " + Definitions.Count;
            int cnt = 0;
            foreach (string Prd in cmbProduct.Properties.Items)
            {
                var TempDefinitions = Definitions.Where(item => item.Value.ProductCode == GetComboValueID(Prd));
                foreach (KeyValuePair<string, OvalDefinition> Def in TempDefinitions) cnt++;
                lblSummary.Text += Environment.NewLine + GetComboValueText(Prd) + " Definitions: " + cnt; cnt = 0;
            }
        }

        /// <summary>
        /// Parses one OVAL document into the five dictionaries, adding to whatever they already
        /// hold, so callers call Reset first. Returns false after showing the error in a message
        /// box; entries added before the failure stay in the dictionaries.
        /// </summary>
        private bool LoadXml(string XmlText)
        {
            try
            {
                XmlDocument XmlDoc = new XmlDocument();
                // No resolver, so external DTDs and entities are not fetched while loading.
                XmlDoc.XmlResolver = null;
                XmlDoc.LoadXml(XmlText);

                // Only the root's direct children are examined, and matching uses the full Name,
                // prefix included. The sections must be unprefixed and definition elements must be
                // exactly "oval-def:definition"; other spellings are skipped without error.
                foreach (XmlNode ChildNode in XmlDoc.DocumentElement.ChildNodes)
                {
                    switch (ChildNode.Name)
                    {
                        case "definitions":
                            foreach (XmlNode InnerNode in ChildNode.ChildNodes)
                            {
                                if (InnerNode.Name == "oval-def:definition")
                                {
                                    // Add throws on a repeated id, which aborts the load through
                                    // the catch below.
                                    Definitions.Add(InnerNode.Attributes["id"].Value, new OvalDefinition());
                                    Definitions[InnerNode.Attributes["id"].Value].ImportXmlNode(InnerNode);
                                }
                            }
                            break;
                        case "tests":
                            // Every child node is taken, not just elements. A comment or text node
                            // has null Attributes, and the resulting exception makes the load
                            // return false.
                            foreach (XmlNode InnerNode in ChildNode)
                            {
                                Tests.Add(InnerNode.Attributes["id"].Value, new OvalTest());
                                Tests[InnerNode.Attributes["id"].Value].ImportXmlNode(InnerNode);
                            }
                            break;
                        case "objects":
                            foreach (XmlNode InnerNode in ChildNode)
                            {
                                Objects.Add(InnerNode.Attributes["id"].Value, new OvalObject());
                                Objects[InnerNode.Attributes["id"].Value].ImportXmlNode(InnerNode);
                            }
                            break;
                        case "states":
                            foreach (XmlNode InnerNode in ChildNode)
                            {
                                States.Add(InnerNode.Attributes["id"].Value, new OvalState());
                                States[InnerNode.Attributes["id"].Value].ImportXmlNode(InnerNode);
                            }
                            break;
                        case "variables":
                            foreach (XmlNode InnerNode in ChildNode)
                            {
                                Variables.Add(InnerNode.Attributes["id"].Value, new OvalVariable());
                                Variables[InnerNode.Attributes["id"].Value].ImportXmlNode(InnerNode);
                            }
                            break;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Shown even when updateProcess is running without a user.
                MessageBox.Show("Error Occured During Loading XML File :" + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        #endregion "Loading Data"

        #region "Definition Loader"
        /// <summary>
        /// Loads the chosen definition into the tabs. Clearing the selection, as Reset does, only
        /// forgets SelKey and SelIndex.
        /// </summary>
        private void cmbDefinitions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDefinitionsID.SelectedIndex != -1)
            {
                FillData(cmbDefinitionsID.SelectedItem.ToString());
            }
            else
            {
                SelKey = null;
                SelIndex = -1;
            }
        }

        /// <summary>
        /// Shows one definition in every tab and records it as SelKey, which btnUpdate_Click later
        /// writes back to. An unknown key disables the tabs and sets SelKey to "".
        /// </summary>
        private void FillData(string Key)
        {
            // Clears the tree and both grids too, so fields absent from the new definition do not
            // keep the previous one's values.
            ClearData();
            if (Definitions.ContainsKey(Key))
            {
                SelKey = Key;
                SelIndex = cmbDefinitionsID.SelectedIndex;
                txtDefName.Text = Definitions[Key].Title;
                lblClass.Text = Definitions[Key].Class;
                txtSummary.Text = Definitions[Key].Summary;
                txtOverview.Text = Definitions[Key].Overview;
                txtDescription.Text = Definitions[Key].Description;
                txtHTML.Text = Definitions[Key].HTML;
                SetComboValue(cmbIdenficationType, Definitions[Key].IdentificationType);
                txtIdenficationString.Text = Definitions[Key].IdentificationString;
                // Shows the plain-text form next to the stored encrypted form.
                txtIdenficationStringDecrupt.Text = GlobalDelareration.Crypto.Decrypt(Definitions[Key].IdentificationString);
                txtSolution.Text = Definitions[Key].Solution;
                txtVersion.Text = Definitions[Key].Platform;
                txtRefCode.Text = Definitions[Key].RefCode;
                txtRefURL.Text = Definitions[Key].RefURL;
                txtCause.Text = Definitions[Key].Cause;
                txtPolicyDesc.Text = Definitions[Key].PolicyDescription;
                SetComboValue(cmbVender, Definitions[Key].Vendor);
                SetComboValue(cmbRiskLevel, Definitions[Key].RiskLevel);
                SetComboValue(cmbTestType, Definitions[Key].TestType);
                SetComboValue(cmbCheckCat, Definitions[Key].CheckCategory);
                SetComboValue(cmbVulnrCat, Definitions[Key].VulnrCategory);
                SetComboValue(cmbVulnrStatus, Definitions[Key].VulnrStatus);
                chkCauseLoging.Checked = Definitions[Key].CausesLoging;
                chkCauseSingleLocking.Checked = Definitions[Key].CausesSingleLocking;
                chkCauseMultiLocking.Checked = Definitions[Key].CausesMultiLocking;
                chkCauseCrashing.Checked = Definitions[Key].CausesCrashing;

                if (Definitions[Key].Criteria.Count > 0)
                {
                    foreach (Criteria Criteria in Definitions[Key].Criteria)
                    {
                        tvwCriteria.Nodes.Add("Criteria");
                        // One root node per top-level criteria; FillCriteria fills it recursively.
                        FillCriteria(Criteria, tvwCriteria.Nodes[tvwCriteria.Nodes.Count - 1]);
                    }
                    // Fills CritTab and CritVarTab using SelKey, which was set at the top of this
                    // branch.
                    FillCriteriaTable(Definitions[Key].Criteria);
                }
                tbcDefInfo.Enabled = true;
                lblNavCounter.Text = (cmbDefinitionsID.SelectedIndex + 1).ToString() + " / " + cmbDefinitionsID.Properties.Items.Count;
            }
            else
            {
                tbcDefInfo.Enabled = false;
                // An empty SelKey makes btnUpdate_Click do nothing.
                SelKey = "";
                lblNavCounter.Text = "0 / " + cmbDefinitionsID.Properties.Items.Count;
            }
        }

        /// <summary>
        /// Adds comment and operator nodes, then one child per criterion, extended definition and
        /// sub-criteria, recursing into sub-criteria.
        /// </summary>
        private void FillCriteria(Criteria Criteria, TreeNode tNode)
        {
            tNode.Nodes.Add("Comment=" + Criteria.Comment);
            tNode.Nodes.Add("Operator=" + Criteria.Operator);

            if (Criteria.Criterion.Count > 0)
            {
                foreach (Criterion Criterion in Criteria.Criterion)
                {
                    tNode.Nodes.Add("Criterion");
                    tNode.Nodes[tNode.Nodes.Count - 1].Nodes.Add("Comment=" + Criterion.Comment);
                    tNode.Nodes[tNode.Nodes.Count - 1].Nodes.Add("Test Ref=" + Criterion.TestRef);
                    // Tags the just-added "Test Ref=" node so tvwCriteria_AfterSelect can tell it
                    // apart; the test id is read back from the text after '='.
                    tNode.Nodes[tNode.Nodes.Count - 1].Nodes[tNode.Nodes[tNode.Nodes.Count - 1].Nodes.Count - 1].Tag = "TestRef";
                }
            }
            if (Criteria.ExtendedDefinition.Count > 0)
            {
                foreach (ExtendedDefinition ExtDef in Criteria.ExtendedDefinition)
                {
                    tNode.Nodes.Add("Extendend Definition");
                    tNode.Nodes[tNode.Nodes.Count - 1].Nodes.Add("Comment=" + ExtDef.Comment);
                    tNode.Nodes[tNode.Nodes.Count - 1].Nodes.Add("Definition Ref=" + ExtDef.DefinitionRef);
                    // "DefRef" tags are set, but the selection handler acts only on "TestRef".
                    tNode.Nodes[tNode.Nodes.Count - 1].Nodes[tNode.Nodes[tNode.Nodes.Count - 1].Nodes.Count - 1].Tag = "DefRef";
                }
            }
            if (Criteria.SubCriteria.Count > 0)
            {
                foreach (Criteria SubCrt in Criteria.SubCriteria)
                {
                    tNode.Nodes.Add("Sub Criteria");
                    FillCriteria(SubCrt, tNode.Nodes[tNode.Nodes.Count - 1]);
                }
            }
        }

        /// <summary>
        /// Rebuilds both grid tables from a definition's criteria list. Each top-level criteria
        /// gets an open row, its body rows and a close row at Level = its index; CriteriaNo is the
        /// row count before each add, so numbering runs from 0. For example, one criteria with two
        /// criterion rows gives rows 0 (open), 1 and 2 (criterion) and 3 (close).
        /// </summary>
        private void FillCriteriaTable(List<Criteria> Criterias)
        {
            int cnt = 0;

            CritTab.Rows.Clear();
            CritVarTab.Rows.Clear();
            foreach (Criteria Criteria in Criterias)
            {
                // The type strings "criteia", "criteria_close", "criterion" and
                // "extend_definition" are written to the Criteria table as they are, so readers of
                // that table depend on these exact spellings.
                CritTab.Rows.Add(CritTab.Rows.Count, SelKey, "criteia", "", GetOperator(Criteria.Operator), cnt, "", "", "", "");
                AddCriteriaRow(Criteria, cnt);
                CritTab.Rows.Add(CritTab.Rows.Count, SelKey, "criteria_close", "", GetOperator(Criteria.Operator), cnt, "", "", "", "");
                cnt++;
            }
        }

        /// <summary>
        /// Adds body rows for one criteria node: criterion rows first, then extended definitions,
        /// then each sub-criteria wrapped in its own open and close rows.
        /// </summary>
        private void AddCriteriaRow(Criteria Criteria, int Level)
        {
            if (Criteria.Criterion.Count > 0)
            {
                foreach (Criterion Criterion in Criteria.Criterion)
                {
                    if (Criterion.TestRef != null)
                    {
                        if (Tests.ContainsKey(Criterion.TestRef))
                        {
                            // Criteria whose test id is missing from Tests add no rows. Objects
                            // and States, however, must contain every referenced id, or the
                            // indexers below throw.
                            foreach (string ObjRef in Tests[Criterion.TestRef].ObjectRef)
                            {
                                // One row per object-state pair: a test with one object and two
                                // states gives two rows. A test without states gives one row per
                                // object with empty state columns.
                                if (Tests[Criterion.TestRef].StateRef.Count > 0)
                                {
                                    foreach (string StateRef in Tests[Criterion.TestRef].StateRef)
                                    {
                                        CritTab.Rows.Add(CritTab.Rows.Count, SelKey, "criterion", Criterion.TestRef, GetOperator(Criteria.Operator), Level, ObjRef, StateRef, Objects[ObjRef].XmlData, States[StateRef].XmlData);
                                    }
                                }
                                else
                                {
                                    CritTab.Rows.Add(CritTab.Rows.Count, SelKey, "criterion", Criterion.TestRef, GetOperator(Criteria.Operator), Level, ObjRef, "", Objects[ObjRef].XmlData, "");
                                }
                                // An object whose file path comes from a known variable also adds
                                // that variable's registry locations to CritVarTab.
                                if (Objects[ObjRef].FilePathVarRef != null)
                                {
                                    if (Variables.ContainsKey(Objects[ObjRef].FilePathVarRef))
                                    {
                                        AddCritVariableRow(ObjRef, Objects[ObjRef].FilePathVarRef);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (Criteria.ExtendedDefinition.Count > 0)
            {
                foreach (ExtendedDefinition DefRef in Criteria.ExtendedDefinition)
                {
                    CritTab.Rows.Add(CritTab.Rows.Count, SelKey, "extend_definition", DefRef.DefinitionRef, GetOperator(Criteria.Operator), Level, "", "", "", "");
                }
            }
            if (Criteria.SubCriteria.Count > 0)
            {
                foreach (Criteria Child in Criteria.SubCriteria)
                {
                    // Sub-criteria rows start at the caller's Level, and Level increases after
                    // each child. Under Level 0, the first sub-criteria is written at 0 and the
                    // second at 1, while a child's own nested sub-criteria start from the child's
                    // level.
                    CritTab.Rows.Add(CritTab.Rows.Count, SelKey, "criteia", "", GetOperator(Child.Operator), Level, "", "", "", "");
                    AddCriteriaRow(Child, Level);
                    CritTab.Rows.Add(CritTab.Rows.Count, SelKey, "criteria_close", "", GetOperator(Child.Operator), Level, "", "", "", "");
                    Level++;
                }
            }
        }

        /// <summary>
        /// Adds registry rows for a variable as seen from one object. A row is written for the
        /// variable's own object if it has a hive, plus one for each referenced object that has a
        /// hive, with the path in "hive:key" form. The pair is skipped once any row for it exists,
        /// so a later call cannot add further locations.
        /// </summary>
        private void AddCritVariableRow(string ObjRef, string VarRef)
        {
            if (Variables.ContainsKey(VarRef))
            {
                foreach (DataRow dr in CritVarTab.Rows)
                {
                    if (dr[0].ToString() == VarRef && dr[1].ToString() == ObjRef)
                        return;
                }
                string tempObjRef;
                if (Variables[VarRef].ObjectRef != null)
                {
                    tempObjRef = Variables[VarRef].ObjectRef;
                    if (Objects.ContainsKey(tempObjRef))
                    {
                        if (Objects[tempObjRef].RegHive != null)
                        {
                            CritVarTab.Rows.Add(VarRef, ObjRef, Objects[tempObjRef].RegHive + ":" + Objects[tempObjRef].RegKey, Objects[tempObjRef].RegName, "", Variables[VarRef].LiteralComponent);
                        }
                        // Only one level of nested object references is followed.
                        if (Objects[tempObjRef].ObjRef.Count > 0)
                        {
                            foreach (string temporef in Objects[tempObjRef].ObjRef)
                            {
                                if (Objects.ContainsKey(temporef))
                                {
                                    if (Objects[temporef].RegHive != null)
                                    {
                                        CritVarTab.Rows.Add(VarRef, ObjRef, Objects[temporef].RegHive + ":" + Objects[temporef].RegKey, Objects[temporef].RegName, "", Variables[VarRef].LiteralComponent);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps "AND" to "A" and "OR" to "O"; anything else, null included, also becomes "A".
        /// </summary>
        private string GetOperator(string Value)
        {
            if (Value == "AND") return "A";
            if (Value == "OR") return "O";
            else return "A";
        }

        /// <summary>
        /// Blanks every field and unselects every combo for the shown definition, and empties the
        /// tree and both grid tables. The parsed dictionaries are left untouched.
        /// </summary>
        private void ClearData()
        {
            txtDefName.Text = "";
            lblClass.Text = "";
            txtSummary.Text = "";
            txtOverview.Text = "";
            txtDescription.Text = "";
            txtHTML.Text = "";
            cmbIdenficationType.SelectedIndex = -1;
            txtIdenficationString.Text = "";
            txtSolution.Text = "";
            txtVersion.Text = "";
            txtRefCode.Text = "";
            txtRefURL.Text = "";
            txtCause.Text = "";
            txtPolicyDesc.Text = "";
            cmbVender.SelectedIndex = -1;
            cmbRiskLevel.SelectedIndex = -1;
            cmbTestType.SelectedIndex = -1;
            cmbCheckCat.SelectedIndex = -1;
            cmbVulnrCat.SelectedIndex = -1;
            cmbVulnrStatus.SelectedIndex = -1;
            chkCauseLoging.Checked = false;
            chkCauseSingleLocking.Checked = false;
            chkCauseMultiLocking.Checked = false;
            chkCauseCrashing.Checked = false;
            tvwCriteria.Nodes.Clear();
            CritTab.Clear();
            CritVarTab.Clear();
        }

        /// <summary>
        /// Returns the form to its state before loading: clears the shown definition, the file
        /// path, the product and definition lists and all five dictionaries, and disables grpMain
        /// until a new file is loaded.
        /// </summary>
        private void Reset()
        {

            ClearData();
            txtFilePath.Text = "";
            lstDefaultProfiles.Items.Clear();
            lblNavCounter.Text = "/";
            cmbProduct.SelectedIndex = -1;
            lblSummary.Text = "";

            // Setting index -1 before clearing the items raises SelectedIndexChanged if a
            // definition was selected, which clears SelKey and SelIndex.
            cmbDefinitionsID.SelectedIndex = -1;
            cmbDefinitionsID.Properties.Items.Clear();

            Definitions.Clear();
            Tests.Clear();
            Objects.Clear();
            States.Clear();
            Variables.Clear();
            CritTab.Clear();
            CritVarTab.Clear();
            tbcDefInfo.SelectedTabPageIndex = 0;

            // grpMain is disabled while its panels are re-enabled, so the next file choice only
            // has to enable grpMain.
            grpMain.Enabled = false;
            pnlFile.Enabled = true;
            pnlProduct.Enabled = true;
            pnlDefinition.Enabled = true;
            tbcDefInfo.Enabled = true;

        }

        private void cmbDefinitions_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }
        #endregion "Definition Loader"

        #region "Product Loader"
        /// <summary>
        /// Choosing a product lists its definitions and its default profiles. Index -1, set by
        /// Reset, is ignored.
        /// </summary>
        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbProduct.SelectedIndex != -1)
            {
                FillDefinitionCombo(GetComboValueID(cmbProduct.SelectedItem.ToString()));
                FillProductDefaultProfile(GetComboValueID(cmbProduct.SelectedItem.ToString()));
            }
        }

        /// <summary>
        /// Lists the keys of definitions with the given product code and selects the first, which
        /// raises SelectedIndexChanged and loads it through FillData. LookFor -1 (an empty item)
        /// leaves the list empty.
        /// </summary>
        private void FillDefinitionCombo(int LookFor)
        {
            IEnumerable<KeyValuePair<string, OvalDefinition>> TempDefinitions;
            int cnt;

            cmbDefinitionsID.Text = "";
            cmbDefinitionsID.Properties.Items.Clear();
            ClearData();
            if (LookFor > -1)
            {
                TempDefinitions = Definitions.Where(item => item.Value.ProductCode == LookFor);
                cnt = 0;
                foreach (KeyValuePair<string, OvalDefinition> Def in TempDefinitions)
                {
                    cmbDefinitionsID.Properties.Items.Add(Def.Key);
                    cnt++;
                }
            }

            if (cmbDefinitionsID.Properties.Items.Count > 0)
            {
                lblNavCounter.Text = "1 / " + cmbDefinitionsID.Properties.Items.Count;
                // This assignment fires cmbDefinitions_SelectedIndexChanged, so the first
                // definition is shown immediately.
                cmbDefinitionsID.SelectedIndex = 0;
            }
            else
            {
                lblNavCounter.Text = "0 / 0";
            }
        }

        /// <summary>
        /// Shows the default profiles of a product as "code-name". Code 99 never has profiles.
        /// </summary>
        private void FillProductDefaultProfile(int LookFor)
        {
            lstDefaultProfiles.Items.Clear();
            if (LookFor != 99)
            {
                DataRow[] rows = DefaultProfiles.Select("INPRCODE=" + LookFor);
                foreach (DataRow dr in rows)
                {
                    lstDefaultProfiles.Items.Add(dr[0].ToString() + "-" + dr[1].ToString());
                }
            }
        }
        #endregion "Product Loader"
        #region "Criteria Loader"
        /// <summary>
        /// When a "Test Ref" node is picked, writes the test type and its object and state details
        /// into txtCriteriaResult. Other nodes only clear the box.
        /// </summary>
        private void tvwCriteria_AfterSelect(object sender, TreeViewEventArgs e)
        {
            txtCriteriaResult.Text = "";
            // Tag is object, so == compares references. It matches because FillCriteria assigns
            // the same interned literal; a Tag built at run time with the same text would not
            // match.
            if (e.Node.Tag == "TestRef")
            {
                // The test id is everything after the first '=' of "Test Ref=...".
                string TestKey = e.Node.Text.Substring(e.Node.Text.IndexOf("=") + 1);
                if (Tests.ContainsKey(TestKey))
                {
                    // Shows the type prefix before the first '_', upper-cased: "registry_test"
                    // becomes "=>REGISTRY TEST". A type without '_' makes Substring throw.
                    AddCriteriaResult("=>" + Tests[TestKey].Type.Substring(0, Tests[TestKey].Type.IndexOf("_")).ToUpper() + " TEST");
                    if (Tests[TestKey].ObjectRef != null)
                    {
                        foreach (string ObjKey in Tests[TestKey].ObjectRef) LoadObject(ObjKey);
                    }
                    if (Tests[TestKey].StateRef != null)
                    {
                        foreach (string StateKey in Tests[TestKey].StateRef) LoadState(StateKey);
                    }
                }
                else
                {
                    MessageBox.Show("Oops! Could Not Found Test ID \"" + TestKey + "\"", "Test Loader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Writes an object's details by type prefix (file, registry, wmi, family); other types
        /// print only the banner. A missing id shows a warning box.
        /// </summary>
        private void LoadObject(string ObjKey)
        {
            string VarKey;
            if (Objects.ContainsKey(ObjKey))
            {
                AddCriteriaResult("======");
                AddCriteriaResult("OBJECT");
                AddCriteriaResult("======");
                switch (Objects[ObjKey].Type.Substring(0, Objects[ObjKey].Type.IndexOf("_")))
                {
                    case "file":
                        if (Objects[ObjKey].FilePathVarRef != null)
                        {
                            if (Variables.ContainsKey(Objects[ObjKey].FilePathVarRef))
                            {
                                VarKey = Objects[ObjKey].FilePathVarRef;
                                AddCriteriaResult("Var. Check=" + Objects[ObjKey].FilePathVarCheck);
                                AddCriteriaResult("Comment=" + Variables[VarKey].Comment);
                                AddCriteriaResult("DataType=" + Variables[VarKey].DataType);
                                AddCriteriaResult("ItemField=" + Variables[VarKey].ItemField);
                                // The variable's own object is printed recursively inside this
                                // object's block.
                                if (Variables[VarKey].ObjectRef != null) LoadObject(Variables[VarKey].ObjectRef);
                                if (Variables[VarKey].LiteralComponent != null) AddCriteriaResult("LiteralComponent=" + Variables[VarKey].LiteralComponent);
                            }
                            else
                            {
                                MessageBox.Show("Oops! Could Not Found Variable ID \"" + Objects[ObjKey].FilePathVarRef + "\"", "Object Loader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        AddCriteriaResult("Filename=" + Objects[ObjKey].Filename);
                        break;
                    case "registry":
                        AddCriteriaResult("HIVE=" + Objects[ObjKey].RegHive);
                        AddCriteriaResult("Key=" + Objects[ObjKey].RegKey);
                        AddCriteriaResult("Name=" + Objects[ObjKey].RegName);
                        break;
                    case "wmi":
                        AddCriteriaResult("Namespace=" + Objects[ObjKey].Namespace);
                        AddCriteriaResult("WQL=" + Objects[ObjKey].WQL);
                        break;
                    case "family":
                        AddCriteriaResult("Comment=" + Objects[ObjKey].Comment);
                        break;
                }
            }
            else
            {
                MessageBox.Show("Oops! Could Not Found Object ID \"" + ObjKey + "\"", "Object Loader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes a state's details by type prefix, in the same way as LoadObject.
        /// </summary>
        private void LoadState(string StateKey)
        {
            if (States.ContainsKey(StateKey))
            {
                AddCriteriaResult("=====");
                AddCriteriaResult("STATE");
                AddCriteriaResult("=====");
                switch (States[StateKey].Type.Substring(0, States[StateKey].Type.IndexOf("_")))
                {
                    case "file":
                        AddCriteriaResult("Comment=" + States[StateKey].Comment);
                        AddCriteriaResult("DataType=" + States[StateKey].DataType);
                        AddCriteriaResult("Operation=" + States[StateKey].Operation);
                        AddCriteriaResult("Version=" + States[StateKey].Version);
                        break;
                    case "registry":
                        AddCriteriaResult("Comment=" + States[StateKey].Comment);
                        AddCriteriaResult("DataType=" + States[StateKey].DataType);
                        AddCriteriaResult("Operation=" + States[StateKey].Operation);
                        AddCriteriaResult("Value=" + States[StateKey].Value);
                        break;
                    case "wmi":
                        AddCriteriaResult("Comment=" + States[StateKey].Comment);
                        AddCriteriaResult("DataType=" + States[StateKey].DataType);
                        AddCriteriaResult("Result=" + States[StateKey].Result);
                        break;
                    case "family":
                        AddCriteriaResult("Comment=" + States[StateKey].Comment);
                        AddCriteriaResult("DataType=" + States[StateKey].DataType);
                        AddCriteriaResult("Operation=" + States[StateKey].Operation);
                        AddCriteriaResult("Family=" + States[StateKey].Family);
                        break;
                }
            }
            else
            {
                MessageBox.Show("Oops! Could Not Found State ID \"" + StateKey + "\"", "State Loader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Appends one line; callers build the whole result by calling it in order.
        /// </summary>
        private void AddCriteriaResult(string Result)
        {
            txtCriteriaResult.Text += Result + Environment.NewLine;
        }
        #endregion "Criteria Loader"

        #region "Definition Exporter"
        /// <summary>
        /// Copies the edited fields back into the in-memory definition only; nothing reaches the
        /// database until an import writes it. Combos left unselected keep the definition's
        /// previous code.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (SelKey != "" && SelKey != null)
            {
                Definitions[SelKey].Title = txtDefName.Text;
                Definitions[SelKey].Summary = txtSummary.Text;
                Definitions[SelKey].Overview = txtOverview.Text;
                Definitions[SelKey].Description = txtDescription.Text;
                Definitions[SelKey].HTML = txtHTML.Text;
                // The id comes from the "id-name" item text.
                Definitions[SelKey].IdentificationType = cmbIdenficationType.SelectedItem != null ? GetComboValueID(cmbIdenficationType.SelectedItem.ToString()) : Definitions[SelKey].IdentificationType;
                Definitions[SelKey].IdentificationString = txtIdenficationString.Text;
                Definitions[SelKey].Solution = txtSolution.Text;
                Definitions[SelKey].Platform = txtVersion.Text;
                Definitions[SelKey].RefCode = txtRefCode.Text;
                Definitions[SelKey].RefURL = txtRefURL.Text;
                Definitions[SelKey].Cause = txtCause.Text;
                Definitions[SelKey].PolicyDescription = txtPolicyDesc.Text;
                Definitions[SelKey].Vendor = cmbVender.SelectedItem != null ? GetComboValueID(cmbVender.SelectedItem.ToString()) : Definitions[SelKey].Vendor;
                Definitions[SelKey].RiskLevel = cmbRiskLevel.SelectedItem != null ? GetComboValueID(cmbRiskLevel.SelectedItem.ToString()) : Definitions[SelKey].RiskLevel;
                Definitions[SelKey].TestType = cmbTestType.SelectedItem != null ? GetComboValueID(cmbTestType.SelectedItem.ToString()) : Definitions[SelKey].TestType;
                Definitions[SelKey].CheckCategory = cmbCheckCat.SelectedItem != null ? GetComboValueID(cmbCheckCat.SelectedItem.ToString()) : Definitions[SelKey].CheckCategory;
                Definitions[SelKey].VulnrCategory = cmbVulnrCat.SelectedItem != null ? GetComboValueID(cmbVulnrCat.SelectedItem.ToString()) : Definitions[SelKey].VulnrCategory;
                // Unlike the other combos, an unselected status is stored as 0 rather than kept.
                Definitions[SelKey].VulnrStatus = cmbVulnrStatus.SelectedItem != null ? GetComboValueID(cmbVulnrStatus.SelectedItem.ToString()) : 0;
                Definitions[SelKey].CausesLoging = chkCauseLoging.Checked;
                Definitions[SelKey].CausesSingleLocking = chkCauseSingleLocking.Checked;
                Definitions[SelKey].CausesMultiLocking = chkCauseMultiLocking.Checked;
                Definitions[SelKey].CausesCrashing = chkCauseCrashing.Checked;
            }
        }

        /// <summary>
        /// Moving the index raises SelectedIndexChanged, which loads the next definition; at the
        /// last item nothing happens.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (cmbDefinitionsID.SelectedIndex != cmbDefinitionsID.Properties.Items.Count - 1) cmbDefinitionsID.SelectedIndex += 1;
        }

        /// <summary>
        /// At index 0 nothing happens.
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (cmbDefinitionsID.SelectedIndex != 0) cmbDefinitionsID.SelectedIndex -= 1;
        }
        #endregion "Definition Exporter"
        #region "Process"

        /// <summary>
        /// Fixed product codes 1 to 4 that both import paths process; code 99 is never listed.
        /// </summary>
        private List<string> productList()
        {
            return new List<string> { "1-Windows", "2-Oracle", "3-SQL", "4-Cisco" };
        }

        /// <summary>
        /// Interactive import. After a connectivity check it scrapes definition links for the
        /// computed day ranges, then for each link downloads one definition, writes it with the
        /// same rules as updateProcess, reports the count in a message box and resets. An empty
        /// link list closes the application.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            Reset();
            // Without a connection the handler returns quietly after Reset.
            if (checkconnection())
            {
            }
            else
            {
                return;
            }
            List<string> days = nooFdayslist();
            // Each call adds to listofIDs, so after the loop calc_ids holds the ids of every range
            // and is used only for its Count.
            foreach (string i in days)
            {
                string url = "http://oval.mitre.org/repository/data/updates/latest?range=" + i + "&definitionClass=0";
                calc_ids = totalids(url);
            }
            // The link lines themselves come from a separate pass over the same pages.
            List<string> totallinklist = fetchvuln(days);

            if (totallinklist.Count > 0)
            {
                // Bounded by the shorter of the two lists.
                for (int k = 0; k < calc_ids.Count && k < totallinklist.Count; k++)
                {
                    string fetchVal = totallinklist[k].TrimStart(' ');
                    int indexofid1 = fetchVal.LastIndexOf("id");
                    int lengthoftag = fetchVal.IndexOf(">");
                    // Takes the text from the last "id" in the line up to one character before the
                    // first '>'. For example, `<a href="v?id=42">` gives "id=42", dropping the
                    // closing quote.
                    finalurl = fetchVal.Substring(indexofid1, lengthoftag - indexofid1 - 1);
                    string url1 = "http://oval.mitre.org/repository/data/downloads/saveItemXml?" + finalurl;
                    WebClient webClient1 = new WebClient();
                    byte[] dData1 = webClient1.DownloadData(url1);
                    string strFileContents1 = System.Text.Encoding.UTF8.GetString(dData1);

                    // Each link is one document, processed and then cleared by the Reset at the
                    // end of the iteration.
                    if (LoadXml(strFileContents1))
                    {
                        FillSummary();
                        GenerateCiscoIdentificationString();
                        products = productList();
                    }
                    else
                    {
                        // A parse failure abandons the remaining links without a summary message.
                        break;
                    }

                    // Same sequence numbering as updateProcess, re-read for each document.
                    int counter = GlobalDelareration.DBAccess.ExecuteScalar("SELECT MAX([Count]) FROM Definitions") as int? ?? 0;
                    int updatecounter = 0;
                    string vulnrFilter = "";

                    pgProgress.Position = 0;
                    pgProgress.Properties.Maximum = Definitions.Count;
                    GlobalDelareration.LogDate = DateTime.Now;
                    GlobalDelareration.LogFileName = url1;
                    foreach (string Prd in products)
                    {

                        // Same per-product filter as updateProcess; LookFor holds the same code.
                        var TempDefinitions = Definitions.Where(item => item.Value.ProductCode == int.Parse(Prd.Substring(0, Prd.IndexOf('-'))));

                        int LookFor = int.Parse(Prd.Substring(0, Prd.IndexOf('-')));
                        if (LookFor != 99)
                        {
                            foreach (KeyValuePair<string, OvalDefinition> Def in TempDefinitions)
                            {
                                GlobalDelareration.LogDefinitionID = Def.Key;
                                // Definition Update For Vulnerabilities

                                if (Def.Value.Class == "vulnerability")
                                {
                                    lblProgessStatus.Text = "Status: Searching Vulnerability " + Def.Key + " in Database...";
                                    if (Def.Value.RefCode != null && Def.Value.RefCode != "")
                                    {
                                        vulnrFilter = "VCVLCVER = '" + EscapeSql(Def.Value.RefCode) + "'";
                                    }
                                    else if (Def.Value.RefSource != null || Def.Value.RefSource != "")
                                    {
                                        vulnrFilter = "TXVLREFR = '" + EscapeSql(Def.Value.RefSource) + "'";
                                    }
                                    if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM VULNR WHERE " + vulnrFilter) > 0)
                                    {
                                        DataTable dttemp = GlobalDelareration.DBAccess.ExecuteDataTable("SELECT [INVLCODE],[INRLCODE],[TXVLFIXS] FROM VULNR WHERE " + vulnrFilter);
                                        int code = (int)dttemp.Rows[0][0];
                                        if (dttemp.Rows[0][1] != null && dttemp.Rows[0][1].ToString() != "") Def.Value.RiskLevel = (int)dttemp.Rows[0][1];
                                        if (dttemp.Rows[0][2] != null && dttemp.Rows[0][2].ToString() != "")
                                        {
                                            Def.Value.Solution = dttemp.Rows[0][2].ToString();
                                        }
                                        lblProgessStatus.Text = "Status: Updating Vulnerability " + code + " of " + Def.Key + "...";
                                        GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE VULNR SET [VCVLNAME] = '" + Def.Value.Title.Replace("'", "''") + "',[TXVLSUMR] = '" + Def.Value.Summary.Replace("'", "''") + "',[TXVLOVER] = '" + Def.Value.Overview.Replace("'", "''") + "',[TXVLREFR] = '" + EscapeSql(Def.Value.RefSource) + "',[TXVLHTML] = '" + EscapeSql(Def.Value.HTML) + "',[TXVLFIXS] = '" + EscapeSql(Def.Value.Solution) + "',[TXVLVRSN] = '" + EscapeSql(Def.Value.Platform) + "',[INRLCODE] = " + Def.Value.RiskLevel + ",[INPRCODE] = " + Def.Value.ProductCode + ",[INVNCODE] = " + Def.Value.Vendor + ",[INCKCODE] = " + Def.Value.CheckCategory + ",[INCVCODE] = " + Def.Value.VulnrCategory + ",[TXVLPDES] = '" + Def.Value.PolicyDescription.Replace("'", "''") + "',[TXVLDESC] = '" + Def.Value.Description.Replace("'", "''") + "',[INTYCODE] = " + Def.Value.TestType + ",[INVLCLOG] = " + (Def.Value.CausesLoging ? 1 : 0) + ",[INVLCSLK] = " + (Def.Value.CausesSingleLocking ? 1 : 0) + ",[INVLCMLK] = " + (Def.Value.CausesMultiLocking ? 1 : 0) + ",[INCLCRAH] = " + (Def.Value.CausesCrashing ? 1 : 0) + ",[VCVLCVER] = '" + EscapeSql(Def.Value.RefCode) + "',[INYSCODE] = " + Def.Value.VulnrStatus + ",[INCLCUSE] = '" + EscapeSql(Def.Value.Cause) + "',[INIDCODE] = " + Def.Value.IdentificationType + ",[VCVLSTRG] = '" + EscapeSql(Def.Value.IdentificationString) + "' WHERE [INVLCODE] = " + code);
                                        DataRow[] rows = DefaultProfiles.Select("INPRCODE=" + LookFor);
                                        foreach (DataRow dr in rows)
                                        {
                                            lblProgessStatus.Text = "Status: Updating " + dr[1] + " Profile of Vulnerability " + code + "...";
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE APDET SET[INRLCODE] = " + Def.Value.RiskLevel + ",[INCKCODE] = " + Def.Value.CheckCategory + ",[INCVCODE] = " + Def.Value.VulnrCategory + ",[INYSCODE] = " + Def.Value.VulnrStatus + " WHERE [INAPCODE] = " + dr[0] + " AND [INPDFROM] = " + dr[0] + " AND [INVLCODE] = " + code);
                                        }
                                    }
                                    else
                                    {
                                        lblProgessStatus.Text = "Status: Inserting Vulnerability " + Def.Key + "...";
                                        GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO VULNR ([VCVLNAME],[TXVLSUMR],[TXVLOVER],[TXVLREFR],[TXVLHTML],[TXVLFIXS],[TXVLVRSN],[INRLCODE],[INPRCODE],[INVNCODE],[INCKCODE],[INCVCODE],[TXVLPDES],[TXVLDESC],[INTYCODE],[INVLCLOG],[INVLCSLK],[INVLCMLK],[INCLCRAH],[VCVLCVER],[INYSCODE],[INCLCUSE],[INIDCODE],[VCVLSTRG]) VALUES('" + Def.Value.Title.Replace("'", "''") + "','" + Def.Value.Summary.Replace("'", "''") + "','" + Def.Value.Overview.Replace("'", "''") + "','" + EscapeSql(Def.Value.RefSource) + "','" + EscapeSql(Def.Value.HTML) + "','" + EscapeSql(Def.Value.Solution) + "','" + EscapeSql(Def.Value.Platform) + "'," + Def.Value.RiskLevel + "," + Def.Value.ProductCode + "," + Def.Value.Vendor + "," + Def.Value.CheckCategory + "," + Def.Value.VulnrCategory + ",'" + Def.Value.PolicyDescription.Replace("'", "''") + "','" + Def.Value.Description.Replace("'", "''") + "'," + Def.Value.TestType + "," + (Def.Value.CausesLoging ? 1 : 0) + "," + (Def.Value.CausesSingleLocking ? 1 : 0) + "," + (Def.Value.CausesMultiLocking ? 1 : 0) + "," + (Def.Value.CausesCrashing ? 1 : 0) + ",'" + EscapeSql(Def.Value.RefCode) + "'," + Def.Value.VulnrStatus + ",'" + EscapeSql(Def.Value.Cause) + "'," + Def.Value.IdentificationType + ",'" + EscapeSql(Def.Value.IdentificationString) + "')");
                                        DataRow[] rows = DefaultProfiles.Select("INPRCODE=" + LookFor);
                                        foreach (DataRow dr in rows)
                                        {
                                            int code = (int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT [INVLCODE] FROM VULNR WHERE " + vulnrFilter);
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO APDET ([INAPCODE],[INPDFROM],[INVLCODE],[DTPDLAST],[VCPDNAME],[TXPDSUMR],[TXPDOVER],[TXPDREFR],[TXPDHTML],[INRLCODE],[INCKCODE],[INCVCODE],[INYSCODE])VALUES (" + dr[0] + "," + dr[0] + "," + code + ",'" + DateTime.Now + "',null,null,null,null,null," + Def.Value.RiskLevel + "," + Def.Value.CheckCategory + "," + Def.Value.VulnrCategory + "," + Def.Value.VulnrStatus + ")");
                                        }

                                    }
                                }
                                // Definition Update For Oracle
                                if (Def.Value.ProductCode == 2)
                                {
                                    lblProgessStatus.Text = "Status: Searching Definition " + Def.Key + " in Database...";
                                    if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM Definitions WHERE DefinitionId = '" + EscapeSql(Def.Key) + "'") > 0)
                                    {
                                        lblProgessStatus.Text = "Status: Updating Definition " + Def.Key + "...";
                                        GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE Definitions SET [Title] = '" + Def.Value.Title.Replace("'", "''") + "',[Description] = '" + Def.Value.Description.Replace("'", "''") + "',[Platform] = '" + EscapeSql(Def.Value.Platform) + "',[CVEId] = '" + EscapeSql(Def.Value.RefCode) + "',[CVERef] = '" + EscapeSql(Def.Value.RefSource) + "',[Status] = 'TRUE' WHERE [DefinitionId] = '" + EscapeSql(Def.Key) + "'");
                                    }
                                    else
                                    {
                                        counter++;
                                        lblProgessStatus.Text = "Status: Inserting Definition " + Def.Key + "...";
                                        GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO Definitions([DefinitionId],[Count],[Title],[Description],[Platform],[CVEId],[CVERef],[Status]) Values('" + EscapeSql(Def.Key) + "'," + counter.ToString() + ",'" + Def.Value.Title.Replace("'", "''") + "','" + Def.Value.Description.Replace("'", "''") + "','" + EscapeSql(Def.Value.Platform) + "','" + EscapeSql(Def.Value.RefCode) + "','" + EscapeSql(Def.Value.RefSource) + "','TRUE')");
                                    }
                                    // Same criteria flow as updateProcess: SelKey first, then the
                                    // table rebuild, then delete and insert.
                                    SelKey = Def.Key;
                                    FillCriteriaTable(Def.Value.Criteria);
                                    lblProgessStatus.Text = "Status: Searching Definition " + Def.Key + " Criterias in Database...";
                                    if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM Criteria WHERE Definition_Id = '" + EscapeSql(Def.Key) + "'") > 0)
                                    {
                                        lblProgessStatus.Text = "Status: Deleting Definition " + Def.Key + " Old Criterias...";
                                        GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("DELETE FROM Criteria WHERE Definition_Id = '" + EscapeSql(Def.Key) + "'");
                                    }
                                    lblProgessStatus.Text = "Status: Inserting Definition " + Def.Key + " Criterias...";
                                    if (CritTab.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in CritTab.Rows)
                                        {
                                            GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO Criteria([CriteriaNo],[Definition_Id],[CriteriaType],[Reference],[Operator],[Level],[Object_Ref],[State_Ref],[ObjectString],[StateString]) VALUES(" + dr[0] + ",'" + EscapeSql(dr[1]) + "','" + EscapeSql(dr[2]) + "','" + EscapeSql(dr[3]) + "','" + EscapeSql(dr[4]) + "','" + EscapeSql(dr[5]) + "','" + EscapeSql(dr[6]) + "','" + EscapeSql(dr[7]) + "','" + dr[8].ToString().Replace("'", "''") + "','" + dr[9].ToString().Replace("'", "''") + "')");
                                        }
                                    }
                                    if (CritVarTab.Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in CritVarTab.Rows)
                                        {
                                            if ((int)GlobalDelareration.DBAccess.ExecuteScalar("SELECT COUNT(*) FROM CriteriaVariables WHERE Var_ref = '" + EscapeSql(dr[0]) + "' AND Object_ref = '" + EscapeSql(dr[1]) + "'") > 0)
                                            {
                                                lblProgessStatus.Text = "Status: Updating Definition " + Def.Key + " Criterias Variable...";
                                                GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("UPDATE CriteriaVariables SET [RegistryPath] = '" + EscapeSql(dr[2]) + "',[RegistryValue] = '" + EscapeSql(dr[3]) + "',[UseValue] = '" + EscapeSql(dr[4]) + "',[Literal_Component] = '" + EscapeSql(dr[5]) + "' WHERE [Var_ref] = '" + EscapeSql(dr[0]) + "' AND [Object_ref] = '" + EscapeSql(dr[1]) + "'");
                                            }
                                            else
                                            {
                                                lblProgessStatus.Text = "Status: Inserting Definition " + Def.Key + " Criterias Variable...";
                                                GlobalDelareration.DBAccess.ExecuteNonQueryWithLog("INSERT INTO CriteriaVariables([Var_ref],[Object_ref],[RegistryPath],[RegistryValue],[UseValue],[Literal_Component]) VALUES('" + EscapeSql(dr[0]) + "','" + EscapeSql(dr[1]) + "','" + EscapeSql(dr[2]) + "','" + EscapeSql(dr[3]) + "','" + EscapeSql(dr[4]) + "','" + EscapeSql(dr[5]) + "')");
                                            }
                                        }
                                    }
                                }
                                pgProgress.Increment(1);
                                updatecounter++;
                            }
                        }
                    }
                    // Fills the bar even when some definitions were not in a listed product.
                    pgProgress.Position = Definitions.Count;
                    lblProgessStatus.Text = "Status: " + updatecounter.ToString() + " Import Successfully...";
                    MessageBox.Show(updatecounter.ToString() + " Import Successfully...", "Oval Parsar", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Clears this document's data and disables grpMain before the next link.
                    Reset();
                }
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// The import loop runs on the UI thread without yielding, so the label is repainted on
        /// every text change; otherwise it would only update after the loop ends.
        /// </summary>
        private void lblProgessStatus_TextChanged(object sender, EventArgs e)
        {
            lblProgessStatus.Refresh();
        }

        /// <summary>
        /// Forces a repaint of the progress bar for the same reason.
        /// </summary>
        private void pgProgress_PositionChanged(object sender, EventArgs e)
        {
            pgProgress.Refresh();
        }
        #endregion "Process"
        #region "Function initilization"

        /// <summary>
        /// Tries to open a fixed public web address. Only a WebException counts as no connection;
        /// other exceptions reach the caller.
        /// </summary>
        public bool checkconnection()
        {

            WebClient wc = new WebClient();
            try
            {
                using (wc.OpenRead("http://www.google.com"))
                    return true;
            }

            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Picks which "latest updates" ranges to query from the updatedDate in updateLog.xml.
        /// "NULL" or a gap over 90 days gives "30-60", "60-90" and "90-120"; shorter gaps give one
        /// range. Each settings node replaces the list, so the last one decides. Parse errors are
        /// logged and return the list as built so far, which may be empty.
        /// </summary>
        private List<string> nooFdayslist()
        {
            List<string> day = new List<string>();
            XmlDocument loaddoc = new XmlDocument();
            // The load is outside the try, so a missing or malformed updateLog.xml throws to the
            // caller.
            loaddoc.Load(Application.StartupPath + "\\updateLog.xml");
            XmlNodeList xnlist = loaddoc.SelectNodes("//settings");
            try
            {

                foreach (XmlNode nd in xnlist)
                {
                    if (nd.SelectSingleNode("updatedDate").InnerText == "NULL")
                    {
                        day.Clear();
                        day.Add("30-60");
                        day.Add("60-90");
                        day.Add("90-120");
                    }
                    else
                    {
                        day.Clear();
                        string updatedDate = nd.SelectSingleNode("updatedDate").InnerText;
                        string todaysdatedate = System.DateTime.Now.ToString("dd/MM/yyyy");
                        string[] format = { "dd/MM/yyyy" };
                        DateTime lastUpdate;
                        DateTime today;
                        // Both dates are parsed at midnight, so the difference is a whole number
                        // of days and the ToString then int.Parse round trip holds.
                        lastUpdate = DateTime.ParseExact(updatedDate, format, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None);
                        today = DateTime.ParseExact(todaysdatedate, format, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None);
                        TimeSpan ts = today - lastUpdate;
                        int differenceday = int.Parse(ts.TotalDays.ToString());
                        // For example, a gap of 10 days selects "last14" and a gap of 45 selects
                        // "30-60".
                        if (differenceday <= 2)
                        {
                            day.Add("last2");
                        }

                        else if (differenceday <= 3)
                        {
                            day.Add("last3");
                        }

                        else if (differenceday <= 4)
                        {
                            day.Add("last4");
                        }

                        else if (differenceday <= 5)
                        {
                            day.Add("last5");
                        }

                        else if (differenceday <= 6)
                        {
                            day.Add("last6");

                        }

                        else if (differenceday <= 7)
                        {
                            day.Add("last7");

                        }
                        else if (differenceday > 7 && differenceday <= 14)
                        {
                            day.Add("last14");

                        }
                        else if (differenceday > 14 && differenceday <= 30)
                        {
                            day.Add("last30");
                        }
                        else if (differenceday > 30 && differenceday <= 60)
                        {
                            day.Add("30-60");

                        }
                        else if (differenceday > 60 && differenceday <= 90)
                        {
                            day.Add("60-90");
                        }
                        else if (differenceday > 60 && differenceday <= 120)
                        {
                            // Reached only for 91 to 120 days, because 61 to 90 is taken by the
                            // branch above.
                            day.Add("30-60");
                            day.Add("60-90");
                            day.Add("90-120");
                        }
                        else
                        {
                            day.Add("30-60");
                            day.Add("60-90");
                            day.Add("90-120");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                {
                    log.Write(System.DateTime.Now + " Error in noOfdaylist Method " + ex.Message);
                    log.Write(Environment.NewLine);
                }
            }
            return day;
        }
        /// <summary>
        /// Function to fetch all definition links for the given day ranges
        /// </summary>
        /// <param name="daysrange">day ranges to look up</param>
        private List<String> fetchvuln(List<string> daysrange)
        {
            // Scrapes the results page of each range and collects the raw link lines (leading
            // spaces trimmed) into the static list, without duplicates. Only WebException is
            // caught; it is logged and the list gathered so far is returned.
            try
            {
                int tempcounter = 0;
                if (daysrange.Count > 0)
                {
                    list.Clear();
                    foreach (string day in daysrange)
                    {
                        string url = "http://oval.mitre.org/repository/data/updates/latest?range=" + day + "&definitionClass=0";
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);

                        // 900000 ms is a 15-minute timeout; no proxy is used.
                        request.Timeout = 900000;
                        request.Proxy = null;
                        tempcounter = 0;
                        using (WebResponse response = request.GetResponse())
                        {
                            data = response.GetResponseStream();
                            sr = new StreamReader(data, Encoding.ASCII);
                            while ((line = sr.ReadLine()) != null)
                            {
                                // The page is read until the fourth line containing
                                // "ItemViewBack", which ends the part holding result rows.
                                if (line.Contains("ItemViewBack"))
                                {
                                    tempcounter = tempcounter + 1;
                                }
                                if (tempcounter == 4)
                                { break; }
                                else
                                {
                                    counter = 0;
                                    // After a dark row marker, up to 18 more lines are read
                                    // (counter 0 to 17), and the loop stops at the first link line
                                    // not already in the list.
                                    if (line.Contains("AltRowDark"))
                                    {
                                        while (counter <= 17)
                                        {
                                            // Any exception, including the one from a null line at
                                            // the end of the stream, is swallowed and the counter
                                            // still advances, so the loop always ends.
                                            try
                                            {
                                                text = sr.ReadLine();
                                                if (text.Contains("No definitions found."))
                                                {

                                                    break;
                                                }
                                                else if (text.Contains("<a href"))
                                                {

                                                    if (list.Count == 0)
                                                    {
                                                        list.Add(text.TrimStart(new Char[] { ' ' }));

                                                    }
                                                    else
                                                    {
                                                        // A link already collected is skipped and reading
                                                        // continues within the same row's line budget.
                                                        if (list.Contains(text.TrimStart(new Char[] { ' ' })))
                                                        { }
                                                        else
                                                        {
                                                            list.Add(text.TrimStart(new Char[] { ' ' }));
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            catch (Exception)
                                            {
                                            }
                                            counter++;
                                        }

                                    }
                                    else if (line.Contains("AltRowLight"))
                                    {

                                        // Light rows get one more line of budget than dark rows:
                                        // counter 0 to 18.
                                        while (counter <= 18)
                                        {
                                            try
                                            {
                                                text = sr.ReadLine();
                                                if (text.Contains("No definitions found."))
                                                { break; }
                                                else if (text.Contains("<a href"))
                                                {

                                                    if (list.Count == 0)
                                                    {
                                                        list.Add(text.TrimStart(new Char[] { ' ' }));


                                                    }
                                                    else
                                                    {
                                                        if (list.Contains((text.TrimStart(new Char[] { ' ' }))))
                                                        { }
                                                        else
                                                        {
                                                            list.Add(text.TrimStart(new Char[] { ' ' }));
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            catch (Exception)
                                            {
                                            }
                                            counter++;
                                        }

                                    }
                                }
                            }
                        }

                    }
                }
                // The static list object is returned, so a later call that clears it changes what
                // callers hold.
                return list;
            }
            catch (System.Net.WebException ex)
            {
                using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                {
                    log.Write(System.DateTime.Now + " Error found in fetch vuln method. " + ex.Message);
                    log.Write(Environment.NewLine);
                }
                return list;
            }
        }
        /// <summary>
        /// Function to extract the id from a link line
        /// </summary>
        private string extractTotalIDs(string text)
        {


            // Reads the first quoted value after the first '>'. For example, `<td><a href="X">`
            // splits on '>' into "<td", `<a href="X"` and ""; the second piece splits on '"' to
            // give X.
            try
            {
                string[] stringseparators1 = new string[] { ">" };
                string[] result1 = text.Split(stringseparators1, StringSplitOptions.None);
                linkText = result1[1];

                string[] stringseparators2 = new string[] { "\"" };
                string[] equalsplit = linkText.Split(stringseparators2, StringSplitOptions.None);
                totalids1 = equalsplit[1];
                return totalids1;
            }
            catch (Exception ex)
            {
                using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                {
                    log.Write(System.DateTime.Now + " Error in Extract Method " + ex.Message);
                    log.Write(Environment.NewLine);
                }
                // On failure, the id from the previous successful call (or the initial empty
                // string) is returned and added by the caller.
                return totalids1;
            }
        }
        /// <summary>
        /// Reads one results page and adds an id for every line containing "&lt;a" between the
        /// first line mentioning "table" and "&lt;/table&gt;". It also records the last page number
        /// in pageCount. A WebException is logged and closes the application.
        /// </summary>
        public List<string> totalids(string url)
        {
            try
            {
                request1 = WebRequest.Create(url);

                request1.Timeout = 300000;
                request1.Proxy = null;
                using (WebResponse response = request1.GetResponse())
                {
                    data1 = response.GetResponseStream();
                    output = "";
                    counter = 0;
                    sr1 = new StreamReader(data1, Encoding.ASCII);
                    while ((line = sr1.ReadLine()) != null)
                    {
                        // The pager line gives the page count. For example, `<span style="margin:
                        // 0px 7px;">1 / 5</span>` splits on '/' so that piece 1 is " 5<", and
                        // splitting that on '<' gives " 5", which Convert.ToInt32 reads as 5.
                        if (line.Contains("<span style=\"margin: 0px 7px;\">"))
                        {
                            string[] slashParts = line.Split('/');
                            string lastPage = slashParts[1];
                            string[] pageParts = lastPage.Split('<');
                            pageCount = Convert.ToInt32(pageParts[0]);


                        }
                        // Any line containing "table" starts the id block, which runs to the first
                        // "</table>"; the outer loop then stops too.
                        if (line.Contains("table"))
                        {
                            while ((line = sr1.ReadLine()) != null)
                            {
                                if (line.Contains("<a"))
                                {
                                    listofIDs.Add(extractTotalIDs(line));

                                }
                                if (line.Contains("</table>"))
                                {
                                    break;
                                }

                            }


                        }

                        if (line.Contains("</table>"))
                        {
                            break;
                        }
                    }
                    return listofIDs;
                }
            }
            catch (System.Net.WebException ex)
            {
                using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                {
                    log.Write(System.DateTime.Now + " Error in totalids method " + ex.Message);
                    log.Write(Environment.NewLine);
                }
                Application.Exit();
                return listofIDs;
            }
        }
        /// <summary>
        /// Like totalids, but it ignores everything before the line carrying
        /// id="modified-definitions" and sets modifiedPageCount. It adds to mlistofIDs and returns
        /// that shared list.
        /// </summary>
        public List<string> mtotalids(string url)
        {

            try
            {
                request1 = WebRequest.Create(url);

                request1.Timeout = 300000;
                request1.Proxy = null;
                using (WebResponse response = request1.GetResponse())
                {
                    data1 = response.GetResponseStream();
                    sr1 = new StreamReader(data1, Encoding.ASCII);
                    while ((line = sr1.ReadLine()) != null)
                    {
                        if (line.Contains("id=\"modified-definitions\""))
                        {
                            while ((line = sr1.ReadLine()) != null)
                            {
                                // Same pager parsing as totalids; a page without the pager line
                                // leaves modifiedPageCount as the caller set it.
                                if (line.Contains("<span style=\"margin: 0px 7px;\">"))
                                {
                                    string[] slashParts = line.Split('/');
                                    string lastPage = slashParts[1];
                                    string[] pageParts = lastPage.Split('<');
                                    modifiedPageCount = Convert.ToInt32(pageParts[0]);


                                }
                                if (line.Contains("table"))
                                {
                                    while ((line = sr1.ReadLine()) != null)
                                    {
                                        if (line.Contains("<a"))
                                        {
                                            // Shares mlistofIDs with ntotalids, so modified and
                                            // new ids end up in one list.
                                            mlistofIDs.Add(extractTotalIDs(line));

                                        }
                                        if (line.Contains("</table>"))
                                        {
                                            break;
                                        }

                                    }


                                }

                                if (line.Contains("</table>"))
                                {
                                    break;
                                }
                            }
                        }
                    }
                    // Closing here is redundant with the using block, and the response stream is
                    // closed after the response.
                    sr1.Close();
                    response.Close();
                    data1.Close();
                    return mlistofIDs;
                }
            }
            catch (System.Net.WebException ex)
            {
                using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                {
                    log.Write(System.DateTime.Now + " Error in totalids method " + ex.Message);
                    log.Write(Environment.NewLine);
                }
                return mlistofIDs;
            }
        }
        /// <summary>
        /// Like totalids, but it sets newPageCount and adds to the shared mlistofIDs. Any
        /// exception, not only network ones, is logged and the ids gathered so far are returned.
        /// </summary>
        public List<string> ntotalids(string url)
        {

            try
            {
                request1 = WebRequest.Create(url);

                request1.Timeout = 300000;
                request1.Proxy = null;
                using (WebResponse response = request1.GetResponse())
                {
                    data1 = response.GetResponseStream();
                    sr1 = new StreamReader(data1, Encoding.ASCII);
                    while ((line = sr1.ReadLine()) != null)
                    {
                        // Same pager parsing; a page without it leaves newPageCount at the
                        // caller's value of 1.
                        if (line.Contains("<span style=\"margin: 0px 7px;\">"))
                        {
                            string[] slashParts = line.Split('/');
                            string lastPage = slashParts[1];
                            string[] pageParts = lastPage.Split('<');
                            newPageCount = Convert.ToInt32(pageParts[0]);


                        }
                        if (line.Contains("table"))
                        {
                            while ((line = sr1.ReadLine()) != null)
                            {
                                if (line.Contains("<a"))
                                {
                                    mlistofIDs.Add(extractTotalIDs(line));

                                }
                                if (line.Contains("</table>"))
                                {
                                    break;
                                }

                            }


                        }

                        if (line.Contains("</table>"))
                        {
                            break;
                        }
                    }
                    sr1.Close();
                    response.Close();
                    data1.Close();
                    return mlistofIDs;
                }
            }
            catch (System.Exception ex)
            {
                // The return inside the using block still disposes the writer.
                using (StreamWriter log = new StreamWriter(Program.ErrorFilePath, true))
                {
                    log.Write(System.DateTime.Now + " Error in redaing New definition ids method " + ex.Message);
                    log.Write(Environment.NewLine);
                    return mlistofIDs;
                }
            }
        }

        #region "Criteria"
        /// <summary>
        /// Returns the heading text of the first line that contains both the definition-id prefix
        /// and "&lt;h4&gt;". For example, "&lt;h4&gt;Title&lt;/h4&gt;" gives "Title". If no line
        /// matches, "" is returned; network errors are not caught.
        /// </summary>
        public string child_uri(string url)
        {
            WebRequest request1 = WebRequest.Create(url);
            string line4 = "";
            request1.Timeout = 300000;
            request1.Proxy = null;
            using (WebResponse response = request1.GetResponse())
            {
                data3 = response.GetResponseStream();
                sr3 = new StreamReader(data3, Encoding.ASCII);
                while ((line3 = sr3.ReadLine()) != null)
                {
                    if (line3.Contains("oval:org.cisecurity:def"))
                    {
                        if (line3.Contains("<h4>"))
                        {
                            line3 = line3.Trim();
                            // Takes the text between the first '>' and the following '<'.
                            String[] tagParts = line3.Split('>');
                            String heading = tagParts[1];
                            String[] headingParts = heading.Split('<');
                            line4 = headingParts[0];
                            break;


                        }
                    }
                }

                // Holds "" when no matching heading was found.
                return line4;
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
