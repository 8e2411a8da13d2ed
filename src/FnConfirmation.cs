/*
 * Reads, saves, soft-deletes and prints confirmation records from the cms_confirmation table of
 * the OLE DB database. The search builds an Access SQL string with optional name and date-range
 * filters and maps the rows into ConfirmationLimited summaries. The single-record loaders map
 * columns into ClsConfirmation and turn nulls into empty strings, false or the current time.
 * Saving inserts or updates depending on whether CID is 0 and returns the record's ID.
 * GenerateConfirmationReport loads a record through the report loader, fills the placeholders of
 * the confirmation.rpt template and writes the result as confirmation.html under
 * Program.ReportPath.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

namespace ChurchCerts
{
    public class FnConfirmation : DB
    {
        #region Methods
        /// <summary>
        /// Returns matching records that are not marked deleted, newest CID first. A
        /// RecCountsToDisplay of -1 means no limit; any other value goes into a TOP clause, so 50
        /// gives "Select top 50  CID, ..." and keeps the 50 highest CIDs. NameOfPerson must not be
        /// null, because Trim is called on it.
        /// </summary>
        public static List<ConfirmationLimited> SearchConfirmation(string NameOfPerson, bool checkDOC, DateTime FDOC, DateTime TDOC, int RecCountsToDisplay = -1)
        {
            SqlDataReader reader = null;
            SqlConnection conn = null;
            try
            {
                string SQL = "";

                List<ConfirmationLimited> objlst = new List<ConfirmationLimited>();

                if (RecCountsToDisplay == -1)
                {
                    SQL = "Select ";
                }
                else
                {
                    SQL = "Select top " + RecCountsToDisplay + " ";
                }

                // Access's Format turns confirmedon into a day/month-name/year string aliased
                // confirmon, so the summary's confirmedon holds text, not a date.
                SQL += " CID, nameofperson, fathersname,mothersname,Format (confirmedon, 'dd/mmm/yyyy') as confirmon from cms_confirmation where isdeleted=0 ";


                // A blank or whitespace-only name adds no filter. The ? placeholder is added under
                // the same test that later adds its parameter, which keeps the number of
                // placeholders and parameters equal.
                if (NameOfPerson.Trim() != "")
                {
                    SQL = SQL + " and NameOfPerson like ?";
                }

                if (checkDOC)
                {
                    // Dates are written as Access literals between # signs, month first as
                    // MM/dd/yyyy, using the invariant culture so the local date format cannot swap
                    // day and month. Only the day is written, so each bound is midnight of its
                    // day, and both ends are inclusive.
                    SQL = SQL + " and (confirmedon >= #" + FDOC.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# and confirmedon<=#" + TDOC.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#)";
                }

                SQL += " Order by CID desc";
                DataTable dt;
                using (OleDbConnection objConnection = new OleDbConnection(ConnectionStr))
                {
                    using (OleDbCommand objCommand = new OleDbCommand(SQL, objConnection))
                    {
                        if (NameOfPerson.Trim() != "")
                        {
                            // The untrimmed name is wrapped in % wildcards so it matches anywhere
                            // in the stored name; "ann" becomes "%ann%". OLE DB binds ?
                            // placeholders by position, so the parameter name given here has no
                            // effect.
                            objCommand.Parameters.AddWithValue("@NameOfPerson", "%" + NameOfPerson + "%");
                        }
                        dt = new DataTable();
                        using (OleDbDataAdapter objAdapter = new OleDbDataAdapter(objCommand))
                        {
                            // Fill opens the closed connection itself and closes it again when it
                            // finishes.
                            objAdapter.Fill(dt);
                        }
                    }
                }

                ConfirmationLimited obj;
                foreach (DataRow rw in dt.Rows)
                {
                    obj = new ConfirmationLimited();
                    // DBNull columns become 0 or an empty string.
                    obj.CID = rw["CID"] == DBNull.Value ? 0 : Convert.ToInt32(rw["CID"]);
                    obj.nameofperson = rw["nameofperson"] == DBNull.Value ? string.Empty : Convert.ToString(rw["nameofperson"]);
                    obj.fathersname = rw["fathersname"] == DBNull.Value ? string.Empty : Convert.ToString(rw["fathersname"]);
                    obj.mothersname = rw["mothersname"] == DBNull.Value ? string.Empty : Convert.ToString(rw["mothersname"]);
                    obj.confirmedon = rw["confirmon"] == DBNull.Value ? string.Empty : Convert.ToString(rw["confirmon"]);
                    objlst.Add(obj);
                }


                return objlst;
            }
            finally
            {
                if (reader != null && !reader.IsClosed) reader.Close();
                if (conn != null && conn.State != ConnectionState.Closed) conn.Close();
            }
        }

        /// <summary>
        /// Soft-deletes the record by setting isdeleted to 1. The row stays in the table but drops
        /// out of SearchConfirmation. An unknown ID updates nothing and raises no error.
        /// </summary>
        public static void DeleteConfirmationRecord(int ConfirmationID)
        {
            string SQL = "update cms_Confirmation set isdeleted=1 where CID=? ";
            using (OleDbConnection objConnection = new OleDbConnection(ConnectionStr))
            {
                using (OleDbCommand objCommand = new OleDbCommand(SQL, objConnection))
                {
                    try
                    {
                        objCommand.Parameters.AddWithValue("@CID", ConfirmationID);
                        objConnection.Open();
                        objCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        if (objConnection != null && objConnection.State != ConnectionState.Closed) objConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// A CID of 0 inserts a new row and returns the ID that Access generated; any other CID
        /// updates that row and returns the same CID. OLE DB binds ? placeholders by position, so
        /// each AddWithValue sequence must follow the column order of its SQL string exactly, with
        /// the ID last for the update.
        /// </summary>
        public static int SaveConfirmationDetails(ClsConfirmation ObjConfirm)
        {
            String SQL = "";
            if (ObjConfirm.CID == 0)
            {
                SQL = "insert into `cms_confirmation` (`shortnameofperson`,`nameofperson`,`sondaughter`,`fathersname`,  `mothersname`,`minister`, `confirmedon`, `confirmedin`, `churchof`, `dated`, `lastmodified`, `isdeleted`) values (?,?,?,?,?,?,?,?,?,?,?,?)";

            }
            else
            {
                SQL = "update cms_confirmation set shortnameofperson=?,  nameofperson=?, sondaughter=?, fathersname=?,  mothersname=?,minister=?, confirmedon=?, confirmedin=?, churchof=?, dated=?, lastmodified=?, isdeleted=? where Cid=? ";
            }
            String GetIdSQL = "Select @@Identity";
            int resultID;
            using (OleDbConnection objConnection = new OleDbConnection(ConnectionStr))
            {
                using (OleDbCommand objCommand = new OleDbCommand(SQL, objConnection))
                {
                    try
                    {
                        if (ObjConfirm.CID == 0)
                        {
                            objCommand.Parameters.AddWithValue("@shortnameofperson", ObjConfirm.shortnameofperson);
                            objCommand.Parameters.AddWithValue("@nameofperson", ObjConfirm.nameofperson);
                            objCommand.Parameters.AddWithValue("@sondaughter", ObjConfirm.sondaughter);
                            objCommand.Parameters.AddWithValue("@fathersname", ObjConfirm.fathersname);
                            objCommand.Parameters.AddWithValue("@mothersname", ObjConfirm.mothersname);
                            objCommand.Parameters.AddWithValue("@minister", ObjConfirm.minister);
                            objCommand.Parameters.AddWithValue("@confirmedon", ObjConfirm.confirmedon);
                            objCommand.Parameters.AddWithValue("@confirmedin", ObjConfirm.confirmedin);
                            objCommand.Parameters.AddWithValue("@churchof", ObjConfirm.churchof);
                            // Round-tripping dated through its short-date string keeps only the
                            // day and drops the time. lastmodified is likewise re-parsed from its
                            // default string form. Both the formatting and the parsing use the
                            // current culture.
                            objCommand.Parameters.AddWithValue("@dated", Convert.ToDateTime(ObjConfirm.dated.ToShortDateString()));
                            objCommand.Parameters.AddWithValue("@lastmodified", Convert.ToDateTime(ObjConfirm.lastmodified.ToString()));
                            // New rows always start undeleted.
                            objCommand.Parameters.AddWithValue("@isdeleted", 0);
                        }
                        else
                        {
                            objCommand.Parameters.AddWithValue("@shortnameofperson", ObjConfirm.shortnameofperson);
                            objCommand.Parameters.AddWithValue("@nameofperson", ObjConfirm.nameofperson);
                            objCommand.Parameters.AddWithValue("@sondaughter", ObjConfirm.sondaughter);
                            objCommand.Parameters.AddWithValue("@fathersname", ObjConfirm.fathersname);
                            objCommand.Parameters.AddWithValue("@mothersname", ObjConfirm.mothersname);
                            objCommand.Parameters.AddWithValue("@minister", ObjConfirm.minister);
                            objCommand.Parameters.AddWithValue("@confirmedon", ObjConfirm.confirmedon);
                            objCommand.Parameters.AddWithValue("@confirmedin", ObjConfirm.confirmedin);
                            objCommand.Parameters.AddWithValue("@churchof", ObjConfirm.churchof);
                            objCommand.Parameters.AddWithValue("@dated", Convert.ToDateTime(ObjConfirm.dated.ToShortDateString()));
                            objCommand.Parameters.AddWithValue("@lastmodified", Convert.ToDateTime(ObjConfirm.lastmodified.ToString()));
                            // An update also writes isdeleted as 0, so saving a soft-deleted
                            // record makes it visible to searches again.
                            objCommand.Parameters.AddWithValue("@isdeleted", 0);
                            objCommand.Parameters.AddWithValue("@ID", ObjConfirm.CID);

                        }

                        objConnection.Open();
                        objCommand.ExecuteNonQuery();

                        if (ObjConfirm.CID == 0)
                        {
                            //get the ID of the inserted record
                            objCommand.CommandText = GetIdSQL;
                            // @@Identity is read on the same connection, still open, right after
                            // the insert, which ties it to this row. The cast needs the scalar to
                            // come back as a boxed Int32.
                            resultID = (int)objCommand.ExecuteScalar();
                        }
                        else
                        {
                            resultID = ObjConfirm.CID;
                        }

                        return resultID;
                    }
                    finally
                    {
                        if (objConnection != null && objConnection.State != ConnectionState.Closed) objConnection.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Loads one record by CID for editing. If no row matches, the newly constructed object is
        /// returned unchanged. Null dates are replaced by the current time, and a null isdeleted by
        /// false.
        /// </summary>
        public static ClsConfirmation GetConfirmationDetails(int ID)
        {
            SqlDataReader reader = null;
            SqlConnection conn = null;
            try
            {
                ClsConfirmation obj = new ClsConfirmation();


                string SQL = "select CID,shortnameofperson,nameofperson,sondaughter,fathersname,mothersname,minister,confirmedon,confirmedin,churchof,dated,isdeleted,lastmodified from cms_confirmation where CID=" + ID;

                // If several rows matched, each pass overwrites the same object, so the last row
                // wins.
                DataTable dt = ExecuteSelectQuery(SQL);

                foreach (DataRow rw in dt.Rows)
                {
                    obj.CID = rw["CID"] == DBNull.Value ? 0 : Convert.ToInt32(rw["CID"]);
                    obj.shortnameofperson = rw["shortnameofperson"] == DBNull.Value ? string.Empty : Convert.ToString(rw["shortnameofperson"]);
                    obj.nameofperson = rw["nameofperson"] == DBNull.Value ? string.Empty : Convert.ToString(rw["nameofperson"]);
                    obj.sondaughter = rw["sondaughter"] == DBNull.Value ? string.Empty : Convert.ToString(rw["sondaughter"]);
                    obj.fathersname = rw["fathersname"] == DBNull.Value ? string.Empty : Convert.ToString(rw["fathersname"]);
                    obj.mothersname = rw["mothersname"] == DBNull.Value ? string.Empty : Convert.ToString(rw["mothersname"]);
                    obj.minister = rw["minister"] == DBNull.Value ? string.Empty : Convert.ToString(rw["minister"]);
                    obj.confirmedon = rw["confirmedon"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(rw["confirmedon"]);
                    obj.confirmedin = rw["confirmedin"] == DBNull.Value ? string.Empty : Convert.ToString(rw["confirmedin"]);
                    obj.churchof = rw["churchof"] == DBNull.Value ? string.Empty : Convert.ToString(rw["churchof"]);
                    obj.dated = rw["dated"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(rw["dated"]);
                    obj.isdeleted = rw["isdeleted"] == DBNull.Value ? false : Convert.ToBoolean(rw["isdeleted"]);
                    obj.lastmodified = rw["lastmodified"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(rw["lastmodified"]);


                }
                return obj;
            }
            finally
            {
                if (reader != null && !reader.IsClosed) reader.Close();
                if (conn != null && conn.State != ConnectionState.Closed) conn.Close();
            }
        }
        /// <summary>
        /// Loads only the fields the certificate prints and leaves dated, isdeleted and
        /// lastmodified unread. The name and the minister are passed to functions.splitter with 41
        /// and 22. The first two returned elements fill nameofperson/nameofperson2 and
        /// minister/minister2, which are the fields behind the paired template placeholders.
        /// </summary>
        public static ClsConfirmation GetConfirmationDetailsForReport(int ID)
        {
            SqlDataReader reader = null;
            SqlConnection conn = null;
            try
            {
                ClsConfirmation obj = new ClsConfirmation();

                string SQL = "select CID,shortnameofperson,nameofperson,sondaughter,fathersname,mothersname,minister,confirmedon,confirmedin,churchof from cms_confirmation where CID=" + ID;

                DataTable dt = ExecuteSelectQuery(SQL);

                foreach (DataRow rw in dt.Rows)
                {
                    obj.CID = rw["CID"] == DBNull.Value ? 0 : Convert.ToInt32(rw["CID"]);
                    obj.shortnameofperson = rw["shortnameofperson"] == DBNull.Value ? string.Empty : Convert.ToString(rw["shortnameofperson"]);
                    obj.nameofperson = rw["nameofperson"] == DBNull.Value ? string.Empty : Convert.ToString(rw["nameofperson"]);
                    obj.sondaughter = rw["sondaughter"] == DBNull.Value ? string.Empty : Convert.ToString(rw["sondaughter"]);
                    obj.fathersname = rw["fathersname"] == DBNull.Value ? string.Empty : Convert.ToString(rw["fathersname"]);
                    obj.mothersname = rw["mothersname"] == DBNull.Value ? string.Empty : Convert.ToString(rw["mothersname"]);
                    obj.minister = rw["minister"] == DBNull.Value ? string.Empty : Convert.ToString(rw["minister"]);
                    obj.confirmedon = rw["confirmedon"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(rw["confirmedon"]);
                    obj.confirmedin = rw["confirmedin"] == DBNull.Value ? string.Empty : Convert.ToString(rw["confirmedin"]);
                    obj.churchof = rw["churchof"] == DBNull.Value ? string.Empty : Convert.ToString(rw["churchof"]);

                    // The returned array must have at least two elements, or indexing [1] throws.
                    string[] splittedvalues = functions.splitter(obj.nameofperson, 41);
                    obj.nameofperson = splittedvalues[0];
                    obj.nameofperson2 = splittedvalues[1];

                    string[] splittedvalues2 = functions.splitter(obj.minister, 22);
                    obj.minister = splittedvalues2[0];
                    obj.minister2 = splittedvalues2[1];
                }
                return obj;
            }
            finally
            {
                if (reader != null && !reader.IsClosed) reader.Close();
                if (conn != null && conn.State != ConnectionState.Closed) conn.Close();
            }
        }

        /// <summary>
        /// Returns "TFDE" when the template could not be read; otherwise it writes the report file
        /// and returns "OK". Each Replace swaps every occurrence of its placeholder.
        /// </summary>
        public static string  GenerateConfirmationReport(int CertificateID)
        {
            ClsConfirmation obj = FnConfirmation.GetConfirmationDetailsForReport(CertificateID);
            string Template;

            Template = functions.GetReportTemplate("confirmation.rpt");
            if (Template == "TFDE") return "TFDE";    //Template read fail do exit

            string strRprt;
            strRprt = Program.ReportPath + "confirmation.html";

            Template = Template.Replace("#SHORTNAMEOFPERSON#", obj.shortnameofperson);
            Template = Template.Replace("#NAMEOFPERSON#", obj.nameofperson);
            Template = Template.Replace("#NAMEOFPERSON2#", obj.nameofperson2);
            Template = Template.Replace("#FATHERSNAME#", obj.fathersname);
            Template = Template.Replace("#MOTHERSNAME#", obj.mothersname);
            Template = Template.Replace("#MINISTER#", obj.minister);
            Template = Template.Replace("#MINISTER2#", obj.minister2);
            // Dates use the dd-MMM-yyyy format with the current culture's month abbreviations.
            // #DATED# prints today's date, not the stored dated field.
            Template = Template.Replace("#CONFIRMEDON#", obj.confirmedon.ToString("dd-MMM-yyyy"));
            Template = Template.Replace("#CONFIRMEDIN#", obj.confirmedin);
            Template = Template.Replace("#CHURCHOF#", obj.churchof);
            Template = Template.Replace("#DATED#", DateTime.Today.ToString("dd-MMM-yyyy"));

            // A sondaughter of "son", ignoring case and surrounding spaces, wraps the word
            // daughter in the cmark/coffsetMark spans. Any other value, including an empty one,
            // wraps son instead.
            if (obj.sondaughter.ToLower().Trim() == "son")
            {
                Template = Template.Replace("#SONORDAUGHTER#", "son / <span class='cmark'><span class='coffsetMark'>daughter</span></span>");
            }
            else
            {
                Template = Template.Replace("#SONORDAUGHTER#", "<span class='cmark'><span class='coffsetMark'>son</span></span>&nbsp;/&nbsp;daughter");
            }


            // The output path is fixed, so each report replaces the previous one. The file is
            // written through Encoding.UTF8, which puts a byte-order mark at its start.
            if (System.IO.File.Exists(strRprt))
            {
                System.IO.File.Delete(strRprt);
            }

            File.WriteAllText(strRprt, Template, Encoding.UTF8);
            return "OK";
        }
        #endregion
    }
}
