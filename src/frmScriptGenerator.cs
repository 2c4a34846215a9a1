/*
 * Lets the user pick a file name and date recorded in the TransactionLog table, load the logged
 * queries that match both, narrow the grid by definition ID, and export the loaded queries to a
 * text file. Control runs Load, which fills the two pickers, then Get Data, which fills DataTab
 * and the definition list, whose selection change refills GridTab for the grid. DataTab is shared
 * state: the filter and the export both read it, and the export writes every loaded row whatever
 * the current filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.IO;

namespace XML_Parsar
{
    public class frmScriptGenerator : Form
    {

        /// <summary>
        /// One database connection, opened in the constructor and used for every query this form
        /// runs.
        /// </summary>
        DataAccess LogDBAccess;
        /// <summary>
        /// Rows from the last Get Data query in ID order; null until Get Data loads a result.
        /// </summary>
        DataTable DataTab;
        DataTable GridTab;

        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.GroupControl grpData;
        private DevExpress.XtraEditors.GroupControl grpImportedFile;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFilename;
        private DevExpress.XtraEditors.LabelControl lblFilename;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDate;
        private DevExpress.XtraEditors.LabelControl lblDate;
        private System.Windows.Forms.DataGridView grdData;
        private DevExpress.XtraEditors.ProgressBarControl pgProgress;
        private DevExpress.XtraEditors.SimpleButton btnExportforUpdater;
        private DevExpress.XtraEditors.SimpleButton btnGetData;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDefinitionID;
        private DevExpress.XtraEditors.LabelControl lblDefinitionID;
        private System.ComponentModel.IContainer components = null;

        public frmScriptGenerator()
        {
            InitializeComponent();

            LogDBAccess = new DataAccess(GlobalDelareration.ConnectionString);
            LogDBAccess.Connect();

            // GridTab is bound to the grid once; later handlers only replace its rows, so these
            // column names are the ones shown.
            GridTab = new DataTable();
            GridTab.Columns.Add("ID");
            GridTab.Columns.Add("Def ID");
            GridTab.Columns.Add("Query");

            grdData.DataSource = GridTab;
        }

        private void frmScriptGenerator_Load(object sender, EventArgs e)
        {
            FillCombo(cmbFilename, "TransactionLog", "Name" );
            FillCombo(cmbDate, "TransactionLog", "TransDate");

        }

        private void FillCombo(ComboBoxEdit Combo, string TableName, string ColName )
        {
            Combo.Properties.Items.Clear();
            // Table and column names go into the SQL as given, so callers pass fixed names; each
            // returned value becomes one combo item as text.
            DataTable DataTab = LogDBAccess.ExecuteDataTable("SELECT DISTINCT "+ ColName +" FROM " + TableName);
            if (DataTab != null)
            {
                foreach (DataRow Row in DataTab.Rows)
                    Combo.Properties.Items.Add(Row[0].ToString());
            }

        }

        private void btnGetData_Click(object sender, EventArgs e)
        {
            if (cmbFilename.SelectedIndex == -1)
            {
                MessageBox.Show("Must Select the Filename First..", "Script Generator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (cmbDate.SelectedIndex == -1)
            {
                MessageBox.Show("Must Select the Date First..", "Script Generator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Doubling single quotes keeps a value such as it's inside the SQL string literal as
            // it''s.
            string FileNameValue = cmbFilename.SelectedItem.ToString().Replace("'", "''");
            string DateValue = cmbDate.SelectedItem.ToString().Replace("'", "''");
            DataTab = LogDBAccess.ExecuteDataTable("SELECT ID, DefID, Query FROM TransactionLog WHERE Name='"+FileNameValue+"' AND TransDate='"+DateValue+"' ORDER BY ID");
            if (DataTab != null)
            {
                cmbDefinitionID.Properties.Items.Clear();
                // Index 0 is always All, which the selection handler treats as no filter.
                cmbDefinitionID.Properties.Items.Add("All");

                foreach (DataRow Row in DataTab.Rows)
                {
                    if ( !cmbDefinitionID.Properties.Items.Contains(Row["DefID"] ))
                        cmbDefinitionID.Properties.Items.Add(Row["DefID"].ToString());
                }

                // Selecting All raises SelectedIndexChanged, which fills the grid with every
                // loaded row.
                cmbDefinitionID.SelectedIndex = 0;
            }

        }

        private void cmbDefinitionID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbDefinitionID.SelectedIndex != -1)
            {
                GridTab.Rows.Clear();
                // Index 0 copies every row; any other index keeps only rows whose DefID equals the
                // selected text.
                if (cmbDefinitionID.SelectedIndex == 0)
                {
                    foreach( DataRow Row in DataTab.Rows )
                        GridTab.Rows.Add( Row[0] , Row[1] , Row[2] );
                }else
                {
                    // Quotes are doubled so the value stays a string literal in the DataTable
                    // filter expression.
                    DataRow[] FilteredRows = DataTab.Select("DefID = '" + cmbDefinitionID.SelectedItem.ToString().Replace("'", "''") + "'");
                    foreach (DataRow Row in FilteredRows)
                        GridTab.Rows.Add(Row[0], Row[1], Row[2]);
                }
            }
            else
            {
                GridTab.Rows.Clear();
            }
        }

        /// <summary>
        /// Format traced for two rows: the count 2, a blank line, then for each query a line with a
        /// leading space, two blank lines, BREAK and two blank lines, and finally END. Before any
        /// Get Data, DataTab is null and the exception text is shown by the catch block.
        /// </summary>
        private void btnExportforUpdater_Click(object sender, EventArgs e)
        {
            try
            {


            SaveFileDialog SaveDialog = new SaveFileDialog();
            SaveDialog.Filter = "Text File (*.txt)|*.txt";

            if (SaveDialog.ShowDialog() == DialogResult.OK )
            {
                using (StreamWriter sw = new StreamWriter(SaveDialog.FileName))
                {
                this.Refresh();

                pgProgress.Position = 0;
                // The maximum equals the row count, so one Increment per written row ends with the
                // bar full.
                pgProgress.Properties.Maximum = DataTab.Rows.Count;

                sw.WriteLine(DataTab.Rows.Count);
                sw.WriteLine();
                foreach (DataRow Row in DataTab.Rows)
                {
                    sw.WriteLine(" " + Row[2].ToString());
                    sw.WriteLine();
                    sw.WriteLine();
                    sw.WriteLine("BREAK");
                    sw.WriteLine();
                    sw.WriteLine();
                    pgProgress.Increment(1);
                }
                sw.WriteLine("END");
                sw.Close();
                }

                MessageBox.Show("Script Generated Successfully.", "Script Generator", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Script Generator", MessageBoxButtons.OK, MessageBoxIcon.Stop); 
            }

        }

        /// <summary>
        /// Repaints on each step so the bar shows progress while the export loop holds the UI
        /// thread.
        /// </summary>
        private void pgProgress_PositionChanged(object sender, EventArgs e)
        {
            pgProgress.Refresh();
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
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.pgProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.grpData = new DevExpress.XtraEditors.GroupControl();
            this.cmbDefinitionID = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDefinitionID = new DevExpress.XtraEditors.LabelControl();
            this.grdData = new System.Windows.Forms.DataGridView();
            this.grpImportedFile = new DevExpress.XtraEditors.GroupControl();
            this.btnExportforUpdater = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetData = new DevExpress.XtraEditors.SimpleButton();
            this.cmbDate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDate = new DevExpress.XtraEditors.LabelControl();
            this.cmbFilename = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblFilename = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpData)).BeginInit();
            this.grpData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefinitionID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportedFile)).BeginInit();
            this.grpImportedFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilename.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pgProgress);
            this.pnlMain.Controls.Add(this.grpData);
            this.pnlMain.Controls.Add(this.grpImportedFile);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(910, 504);
            this.pnlMain.TabIndex = 0;
            // 
            // pgProgress
            // 
            this.pgProgress.Location = new System.Drawing.Point(12, 480);
            this.pgProgress.Name = "pgProgress";
            this.pgProgress.Properties.ShowTitle = true;
            this.pgProgress.Size = new System.Drawing.Size(886, 18);
            this.pgProgress.TabIndex = 4;
            this.pgProgress.PositionChanged += new System.EventHandler(this.pgProgress_PositionChanged);
            // 
            // grpData
            // 
            this.grpData.AppearanceCaption.Options.UseTextOptions = true;
            this.grpData.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpData.Controls.Add(this.cmbDefinitionID);
            this.grpData.Controls.Add(this.lblDefinitionID);
            this.grpData.Controls.Add(this.grdData);
            this.grpData.Location = new System.Drawing.Point(12, 78);
            this.grpData.Name = "grpData";
            this.grpData.Size = new System.Drawing.Size(886, 396);
            this.grpData.TabIndex = 1;
            this.grpData.Text = "Data";
            // 
            // cmbDefinitionID
            // 
            this.cmbDefinitionID.Location = new System.Drawing.Point(93, 28);
            this.cmbDefinitionID.Name = "cmbDefinitionID";
            this.cmbDefinitionID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDefinitionID.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDefinitionID.Size = new System.Drawing.Size(221, 20);
            this.cmbDefinitionID.TabIndex = 19;
            this.cmbDefinitionID.SelectedIndexChanged += new System.EventHandler(this.cmbDefinitionID_SelectedIndexChanged);
            // 
            // lblDefinitionID
            // 
            this.lblDefinitionID.Location = new System.Drawing.Point(15, 31);
            this.lblDefinitionID.Name = "lblDefinitionID";
            this.lblDefinitionID.Size = new System.Drawing.Size(59, 13);
            this.lblDefinitionID.TabIndex = 18;
            this.lblDefinitionID.Text = "Definition ID";
            // 
            // grdData
            // 
            this.grdData.AllowUserToAddRows = false;
            this.grdData.AllowUserToDeleteRows = false;
            this.grdData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdData.BackgroundColor = System.Drawing.Color.LightGray;
            this.grdData.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.grdData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdData.GridColor = System.Drawing.Color.Gainsboro;
            this.grdData.Location = new System.Drawing.Point(5, 58);
            this.grdData.Name = "grdData";
            this.grdData.ReadOnly = true;
            this.grdData.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.grdData.RowHeadersVisible = false;
            this.grdData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdData.Size = new System.Drawing.Size(876, 333);
            this.grdData.TabIndex = 17;
            // 
            // grpImportedFile
            // 
            this.grpImportedFile.AppearanceCaption.Options.UseTextOptions = true;
            this.grpImportedFile.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpImportedFile.Controls.Add(this.btnExportforUpdater);
            this.grpImportedFile.Controls.Add(this.btnGetData);
            this.grpImportedFile.Controls.Add(this.cmbDate);
            this.grpImportedFile.Controls.Add(this.lblDate);
            this.grpImportedFile.Controls.Add(this.cmbFilename);
            this.grpImportedFile.Controls.Add(this.lblFilename);
            this.grpImportedFile.Location = new System.Drawing.Point(12, 12);
            this.grpImportedFile.Name = "grpImportedFile";
            this.grpImportedFile.Size = new System.Drawing.Size(886, 60);
            this.grpImportedFile.TabIndex = 0;
            this.grpImportedFile.Text = "Imported Files";
            // 
            // btnExportforUpdater
            // 
            this.btnExportforUpdater.Location = new System.Drawing.Point(676, 27);
            this.btnExportforUpdater.Name = "btnExportforUpdater";
            this.btnExportforUpdater.Size = new System.Drawing.Size(121, 23);
            this.btnExportforUpdater.TabIndex = 5;
            this.btnExportforUpdater.Text = "Export for Updater";
            this.btnExportforUpdater.Click += new System.EventHandler(this.btnExportforUpdater_Click);
            // 
            // btnGetData
            // 
            this.btnGetData.Location = new System.Drawing.Point(577, 27);
            this.btnGetData.Name = "btnGetData";
            this.btnGetData.Size = new System.Drawing.Size(93, 23);
            this.btnGetData.TabIndex = 4;
            this.btnGetData.Text = "Get Data";
            this.btnGetData.Click += new System.EventHandler(this.btnGetData_Click);
            // 
            // cmbDate
            // 
            this.cmbDate.Location = new System.Drawing.Point(348, 29);
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbDate.Size = new System.Drawing.Size(221, 20);
            this.cmbDate.TabIndex = 3;
            // 
            // lblDate
            // 
            this.lblDate.Location = new System.Drawing.Point(310, 32);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(23, 13);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "Date";
            // 
            // cmbFilename
            // 
            this.cmbFilename.Location = new System.Drawing.Point(72, 29);
            this.cmbFilename.Name = "cmbFilename";
            this.cmbFilename.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbFilename.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbFilename.Size = new System.Drawing.Size(221, 20);
            this.cmbFilename.TabIndex = 1;
            // 
            // lblFilename
            // 
            this.lblFilename.Location = new System.Drawing.Point(15, 32);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(42, 13);
            this.lblFilename.TabIndex = 0;
            this.lblFilename.Text = "Filename";
            // 
            // frmScriptGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(910, 504);
            this.Controls.Add(this.pnlMain);
            this.Name = "frmScriptGenerator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Script Generator";
            this.Load += new System.EventHandler(this.frmScriptGenerator_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pgProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpData)).EndInit();
            this.grpData.ResumeLayout(false);
            this.grpData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDefinitionID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportedFile)).EndInit();
            this.grpImportedFile.ResumeLayout(false);
            this.grpImportedFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbFilename.Properties)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
