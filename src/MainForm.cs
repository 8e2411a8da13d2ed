/*
 * lets the user pick one of four registers, list its records, edit one in a property grid, and
 * save, delete or certify it. The combo box index (0 Baptism, 1 Confirmation, 2 Death, 3 Marriage)
 * chooses the Fn class at every step, and m_RecordTypes and m_Certificates are indexed by it too,
 * so their order must match the combo items. m_Record holds the record being edited: a grid
 * selection reloads it from the database by ID, and New replaces it with a blank object. After a
 * save or delete, LoadList refreshes the grid, and Save also reselects the saved row.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace ChurchCerts
{
    public partial class MainForm : Form
    {
        #region Declarations
        //the record in the editor: a ClsBaptism, ClsConfirmation, Death or Marriage, as the register
        private object m_Record;
        //how many records the list shows: the latest 50, or -1 for all that a search matches
        private int m_RecordCount = 50;
        /// <summary>
        /// the type that New creates for each register index; each one needs a public parameterless
        /// constructor for Activator.CreateInstance
        /// </summary>
        private static readonly Type[] m_RecordTypes = { typeof(ClsBaptism), typeof(ClsConfirmation), typeof(Death), typeof(Marriage) };
        /// <summary>
        /// the file name of each register's certificate in Program.ReportPath, named to the user
        /// after a certificate is written
        /// </summary>
        private static readonly string[] m_Certificates = { "baptism.html", "confirmation.html", "death.html", "marriage.html" };
        #endregion

        public MainForm()
        {
            InitializeComponent();
        }

        #region Events
        private void MainForm_Load(object sender, EventArgs e)
        {
            // setting the index from none to 0 raises SelectedIndexChanged, which loads the first
            // list
            cboRegister.SelectedIndex = 0;
        }

        private void cboRegister_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Register = cboRegister.SelectedIndex;
            // the confirmation search takes no register year, so its box is off for that register
            txtYear.Enabled = Register != 1;
            // only the baptism and confirmation searches take a date range
            chkDate.Enabled = dtpFrom.Enabled = dtpTo.Enabled = Register < 2;
            // alerts are listed, counted and cleared only for baptisms
            chkAlerts.Visible = btnClearAlert.Visible = lblAlerts.Visible = Register == 0;
            if (Register == 0)
                ShowAlertCount();
            // a record of the old register must not stay in the editor; the list goes back to the
            // latest 50 with nothing selected
            ShowRecord(null);
            m_RecordCount = 50;
            LoadList(0);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // -1 asks each search for every match instead of the latest 50, and it stays so until
            // the register changes
            m_RecordCount = -1;
            LoadList(0);
        }

        private void dgvList_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or New has cleared the current cell, so a
            // blank new record is not replaced
            if (dgvList.CurrentRow == null)
                return;
            // the first column is taken to hold the record ID, and the record is read back from
            // the database rather than from the row's cells
            int ID = Convert.ToInt32(dgvList.CurrentRow.Cells[0].Value);
            switch (cboRegister.SelectedIndex)
            {
                case 0: ShowRecord(FnBaptism.GetBaptismDetails(ID)); break;
                case 1: ShowRecord(FnConfirmation.GetConfirmationDetails(ID)); break;
                case 2: ShowRecord(FnDeath.GetDeathDetails(ID)); break;
                default: ShowRecord(FnMarriage.GetMarriageDetails(ID)); break;
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            object Record = Activator.CreateInstance(m_RecordTypes[cboRegister.SelectedIndex]);
            // string properties get "" and DateTime ones today's date, so the grid shows empty
            // text and a usable date instead of null and DateTime's minimum
            foreach (PropertyInfo Prop in Record.GetType().GetProperties())
            {
                if (Prop.PropertyType == typeof(string))
                    Prop.SetValue(Record, "", null);
                else if (Prop.PropertyType == typeof(DateTime))
                    Prop.SetValue(Record, DateTime.Today, null);
            }
            // clearing the current cell drops the old row's highlight; the SelectionChanged that
            // this raises returns early on the null row
            dgvList.CurrentCell = null;
            ShowRecord(Record);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (m_Record == null)
            {
                NoRecordSelected();
                return;
            }
            // an empty Clash means no other record holds this register year and number; otherwise
            // it holds the name of the record that does
            string Clash = "";
            int ID = 0;
            switch (cboRegister.SelectedIndex)
            {
                case 0:
                    ClsBaptism ObjBap = (ClsBaptism)m_Record;
                    // the record's own ID is passed so that saving an existing record again does
                    // not clash with itself
                    Clash = FnBaptism.CheckDuplicateRegNo(ObjBap.RegisterYear, ObjBap.RegisterNo, ObjBap.ID);
                    if (Clash == "")
                    {
                        ObjBap.lastmodifieddate = DateTime.Now;
                        // the returned ID is written back so that a second Save updates this
                        // record instead of adding another
                        ID = ObjBap.ID = FnBaptism.SaveBaptismDetails(ObjBap);
                    }
                    break;
                case 1:
                    ClsConfirmation ObjConfirm = (ClsConfirmation)m_Record;
                    // confirmations are saved without a register number check
                    ObjConfirm.lastmodified = DateTime.Now;
                    ID = ObjConfirm.CID = FnConfirmation.SaveConfirmationDetails(ObjConfirm);
                    break;
                case 2:
                    Death ObjDeath = (Death)m_Record;
                    Clash = FnDeath.CheckDuplicateRegNo(ObjDeath.registeryear, ObjDeath.registerno, ObjDeath.DID);
                    if (Clash == "")
                    {
                        ObjDeath.LastUpdated = DateTime.Now;
                        ID = ObjDeath.DID = FnDeath.SaveDeathDetails(ObjDeath);
                    }
                    break;
                default:
                    Marriage ObjMarriage = (Marriage)m_Record;
                    Clash = FnMarriage.CheckDuplicateRegNo(ObjMarriage.registeryear, ObjMarriage.registerno, ObjMarriage.ID);
                    if (Clash == "")
                    {
                        ObjMarriage.lastmodified = DateTime.Now;
                        ID = ObjMarriage.ID = FnMarriage.SaveMarriageDetails(ObjMarriage);
                    }
                    break;
            }
            if (Clash != "")
            {
                MessageBox.Show("This register year and number already belong to " + Clash + ". Nothing was saved.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // the reload keeps the current filters and count; when the saved row is among them it
            // becomes current, and the editor shows it as read back from the database
            LoadList(ID);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // 0 means the editor holds no saved record, and SelectedID has already told the user
            int ID = SelectedID();
            if (ID == 0)
                return;
            if (MessageBox.Show("Delete the selected record?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            switch (cboRegister.SelectedIndex)
            {
                // the deleted baptism may have carried an alert, so the count is shown again
                case 0: FnBaptism.DeleteBaptismRecord(ID); ShowAlertCount(); break;
                case 1: FnConfirmation.DeleteConfirmationRecord(ID); break;
                case 2: FnDeath.DeleteDeathRecord(ID); break;
                default: FnMarriage.DeleteMarriageRecord(ID); break;
            }
            ShowRecord(null);
            LoadList(0);
        }

        private void btnCertificate_Click(object sender, EventArgs e)
        {
            int ID = SelectedID();
            if (ID == 0)
                return;
            string Result;
            switch (cboRegister.SelectedIndex)
            {
                case 0: Result = FnBaptism.GenerateBaptismReport(ID); break;
                case 1: Result = FnConfirmation.GenerateConfirmationReport(ID); break;
                case 2: Result = FnDeath.GenerateDeathReport(ID); break;
                default: Result = FnMarriage.GenerateMarriageReport(ID); break;
            }
            // a result of "TFDE" is taken to mean the template could not be read; any other result
            // counts as written, and since ReportPath ends in a separator the file name is
            // appended directly
            if (Result == "TFDE")
                MessageBox.Show("The certificate template could not be read from " + Program.ReportPath, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("The certificate was written to " + Program.ReportPath + m_Certificates[cboRegister.SelectedIndex], Text);
        }

        private void btnClearAlert_Click(object sender, EventArgs e)
        {
            // the button is shown only for baptisms, so a saved record here is a baptism
            int ID = SelectedID();
            if (ID == 0)
                return;
            FnBaptism.DeleteBaptismAlert(ID);
            ShowAlertCount();
        }
        #endregion

        #region Methods
        //this function will fill the list with the records that the search matches, and select the record SelectID
        private void LoadList(int SelectID)
        {
            // the searches take different filters: confirmations ignore the year, deaths and
            // marriages ignore the dates, and only baptisms take the alert flag, while every
            // search gets m_RecordCount
            DataTable Table;
            switch (cboRegister.SelectedIndex)
            {
                case 0: Table = Common.ToDataTable(FnBaptism.SearchBapCertificates(txtName.Text, chkDate.Checked, dtpFrom.Value, dtpTo.Value, txtYear.Text, m_RecordCount, chkAlerts.Checked)); break;
                case 1: Table = Common.ToDataTable(FnConfirmation.SearchConfirmation(txtName.Text, chkDate.Checked, dtpFrom.Value, dtpTo.Value, m_RecordCount)); break;
                case 2: Table = Common.ToDataTable(FnDeath.SearchDeaths(txtName.Text, txtYear.Text, m_RecordCount)); break;
                default: Table = Common.ToDataTable(FnMarriage.SearchMarriage(txtName.Text, txtYear.Text, m_RecordCount)); break;
            }
            dgvList.DataSource = Table;
            // setting CurrentCell raises SelectionChanged, which loads that record into the
            // editor; a SelectID of 0 selects a row only if its ID is 0
            foreach (DataGridViewRow Row in dgvList.Rows)
            {
                if (Convert.ToInt32(Row.Cells[0].Value) == SelectID)
                    dgvList.CurrentCell = Row.Cells[0];
            }
        }

        private void ShowRecord(object Record)
        {
            // the property grid edits this same object in place, so Save and SelectedID read the
            // user's changes from m_Record
            m_Record = Record;
            pgRecord.SelectedObject = Record;
        }

        private void ShowAlertCount()
        {
            lblAlerts.Text = "Records with alerts: " + FnBaptism.GetCountOfRecordsWithAlerts();
        }

        //this function will return the ID of the saved record in the editor, or tell the user that there is none and return 0
        private int SelectedID()
        {
            // a null m_Record leaves ID at 0, as does a record whose ID is still 0 before its
            // first save
            int ID = 0;
            if (m_Record is ClsBaptism) ID = ((ClsBaptism)m_Record).ID;
            else if (m_Record is ClsConfirmation) ID = ((ClsConfirmation)m_Record).CID;
            else if (m_Record is Death) ID = ((Death)m_Record).DID;
            else if (m_Record is Marriage) ID = ((Marriage)m_Record).ID;
            if (ID == 0)
                NoRecordSelected();
            return ID;
        }

        private void NoRecordSelected()
        {
            MessageBox.Show("No record is selected.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
    }
}
