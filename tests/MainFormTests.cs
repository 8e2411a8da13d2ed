/*
 * drives the main window as a user would: it picks the third register, creates a new record shown
 * in the property grid, fills in a death, saves it and checks the list grid
 */
using System.Windows.Forms;
using ChurchCerts;
using Xunit;

public class MainFormTests : TempDatabase
{
    [Fact]
    public void A_record_saved_through_the_main_window_is_found_in_its_list()
    {
        using (MainForm Form = new MainForm())
        {
            Form.Show();
            // DoEvents lets the form handle the messages queued by Show before its controls are
            // used
            Application.DoEvents();
            ((ComboBox)Form.Controls["cboRegister"]).SelectedIndex = 2;
            ((Button)Form.Controls["btnNew"]).PerformClick();
            Death Dead = (Death)((PropertyGrid)Form.Controls["pgRecord"]).SelectedObject;
            Dead.DeceasedName = "George Varghese";
            Dead.registeryear = 2022;
            Dead.registerno = 4;
            ((Button)Form.Controls["btnSave"]).PerformClick();
            Application.DoEvents();

            DataGridView List = (DataGridView)Form.Controls["dgvList"];
            Assert.Equal(1, List.Rows.Count);
            Assert.Equal("George Varghese", List.CurrentRow.Cells["Deceasedname"].Value);
            Assert.Equal("2022-4", List.CurrentRow.Cells["registeryearNo"].Value);
        }
    }
}
