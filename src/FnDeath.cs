/*
 * Reads, writes and prints death register records held in the cms_death table, using the
 * connection and select helper inherited from DB. Searches, the duplicate check and single-record
 * loads build SQL text and map each DataRow onto DeathLimited or Death objects, turning nulls into
 * empty strings, zeros or the current time. Saving and soft deletion bind positional OLE DB
 * parameters, and a new record gets its key back over the same connection. Report generation loads
 * a record through the report loader, which splits long fields over two lines, then fills the
 * #NAME# placeholders of a template with field values and marker HTML and writes the result as
 * death.html.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace ChurchCerts
{
    /// <summary>
    /// Holds only static methods, and each opens its own connection, so calls share no state and
    /// can come in any order.
    /// </summary>
    public class FnDeath : DB
    {
        /// <summary>
        /// Returns each match with its key, name and a combined register label, highest key first;
        /// a blank name or year adds no filter, and a RecordCountToDisplay of -1 means no row
        /// limit.
        /// </summary>
        public static List<DeathLimited> SearchDeaths(string DeceasedName, string YearOfRegistration = "", int RecordCountToDisplay = -1)
        {

            SqlDataReader dr = null;
            SqlConnection cn = null;
            try
            {
                string SQL = "";
                List<DeathLimited> lstDeath = new List<DeathLimited>();

                // A count such as 20 yields 'Select top 20 ', so only the first 20 rows of the
                // descending order below come back.
                if (RecordCountToDisplay == -1)
                    SQL = "Select ";
                else
                    SQL = "Select top " + RecordCountToDisplay + " ";

                // Access's & operator joins the register year, a dash and the number, so year Y
                // with number 45 gives 'Y-45' under the registeryearNo alias; rows flagged
                // isdeleted are left out.
                SQL = SQL + " DID, DeceasedName, registeryear &'-' & registerno as registeryearNo" +
                      " from cms_death " +
                      " where isdeleted=0 ";

                // The name is matched anywhere in DeceasedName through like with % on both sides,
                // and each single quote is doubled so a name containing an apostrophe stays inside
                // the string literal.
                if (DeceasedName.Trim() != "")
                    SQL = SQL + " and (DeceasedName like '%" + DeceasedName.Replace("'", "''") + "%') ";

                int year;
                // A year that is not a whole number, such as 'abc', is dropped silently instead of
                // failing the search.
                if (YearOfRegistration.Trim() != "" && int.TryParse(YearOfRegistration.Trim(), out year))
                    SQL = SQL + " and  registeryear=" + year;

                // Descending DID order puts the highest keys first, and top then keeps those.
                SQL = SQL + " Order by DID desc";

                DataTable dtable = ExecuteSelectQuery(SQL);

                foreach (DataRow row in dtable.Rows)
                {
                    DeathLimited DeathDetails = new DeathLimited();

                    // Null columns become 0 or an empty string, so callers never see DBNull.
                    DeathDetails.DID = row["DID"] == DBNull.Value ? 0 : Convert.ToInt32(row["DID"]);
                    DeathDetails.Deceasedname = row["Deceasedname"] == DBNull.Value ? string.Empty : Convert.ToString(row["Deceasedname"]);
                    DeathDetails.registeryearNo = row["registeryearNo"] == DBNull.Value ? string.Empty : Convert.ToString(row["registeryearNo"]);

                    lstDeath.Add(DeathDetails);
                }
                // An empty list, not null, comes back when nothing matches.
                return lstDeath;
            }
            finally
            {
                if (dr != null) if (!dr.IsClosed) dr.Close();
                if (cn != null) if (cn.State != ConnectionState.Closed) cn.Close();
            }
        }

        /// <summary>
        /// Returns the dname of another live record that already uses this register year and
        /// number, or an empty string when there is none. CID excludes the record being edited, so
        /// passing its own DID lets an unchanged save pass, and 0 can be passed for a record that
        /// has no key yet.
        /// </summary>
        public static string CheckDuplicateRegNo(int RegYear, int RegNo, int CID)
        {
            SqlDataReader dr = null;
            SqlConnection cn = null;
            try
            {
                string SQL = "select dname" +
                             " from cms_death" +
                             " where RegisterYear=" + RegYear + " and  RegisterNo=" + RegNo + " and isdeleted=0" +
                             " and DID<>" + CID;

                // The year, the number and CID are ints, so the concatenated SQL holds only
                // numbers.
                DataTable dtable = ExecuteSelectQuery(SQL);

                string dnameselected = "";

                // If several records clash, the loop keeps the dname of the last row returned.
                foreach (DataRow row in dtable.Rows)
                {
                    dnameselected = row["dname"] == DBNull.Value ? "" : Convert.ToString(row["dname"]);
                }
                return dnameselected;

            }
            finally
            {
                if (dr != null) if (!dr.IsClosed) dr.Close();
                if (cn != null) if (cn.State != ConnectionState.Closed) cn.Close();
            }
        }

        /// <summary>
        /// Inserts when DID is 0 and updates otherwise, returning the record's key in both cases:
        /// the new autonumber after an insert, or the passed DID after an update.
        /// </summary>
        public static int SaveDeathDetails(Death ObjDeath)
        {
            string SQL = "";
            if (ObjDeath.DID == 0)
            {
                // OLE DB ignores parameter names and binds by position, so the AddWithValue calls
                // below must follow this column order exactly; the list has 25 columns and 25
                // placeholders.
                SQL = "insert into `cms_Death` " +
                      "(`dname`, `dday`, `dmonth`, `dyear`, `sex`, `DeceasedName`, `dstatus`, `dsatusof`, `dresiding`, `ddiedparish`, `dage`, " +
                      " `cemetery`,  `cemeteryparish`, `burialday`, `burialmonth`, `burialyear`, `parentname`, `survivedby`, `remarks`, `registeryear`, `registerno`," +
                      " `registerchurch`, `registerdate`, `LastUpdated`, `IsDeleted`) " +
                      " values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?,?)";
            }
            else
            {
                // The update sets 23 columns and leaves registerdate and IsDeleted untouched, so
                // the original register date and delete flag survive an edit; DID binds last, to
                // the where clause.
                SQL = "update cms_Death set " +
                       " dname=?, dday=?, dmonth=?, dyear=?, sex=?, DeceasedName=?, dstatus=?, dsatusof=?, dresiding=?, ddiedparish=?, dage=?, cemetery=?, cemeteryparish=?, burialday=?, burialmonth=?, burialyear=?, parentname=?, survivedby=?, remarks=?, registeryear=?, registerno=?, registerchurch=?,   LastUpdated=? " +
                       " where DID=? ";
            }
            // @@Identity reports the last autonumber created on the current connection, so it has
            // to run on the same open connection straight after the insert.
            string IdentitySQL = "Select @@Identity";

            int result;
            using (OleDbConnection conn = new OleDbConnection(ConnectionStr))
            {
                using (OleDbCommand comm = new OleDbCommand(SQL, conn))
                {
                    try
                    {
                        // Each branch must stay in step with its own SQL text; adding a column
                        // means adding its parameter at the same position in the matching branch.
                        if (ObjDeath.DID == 0)
                        {
                            comm.Parameters.AddWithValue("@dname", ObjDeath.dname);
                            comm.Parameters.AddWithValue("@dday", ObjDeath.dday);
                            comm.Parameters.AddWithValue("@dmonth", ObjDeath.dmonth);
                            comm.Parameters.AddWithValue("@dyear", ObjDeath.dyear);
                            comm.Parameters.AddWithValue("@sex", ObjDeath.sex);
                            comm.Parameters.AddWithValue("@DeceasedName", ObjDeath.DeceasedName);
                            comm.Parameters.AddWithValue("@dstatus", ObjDeath.dstatus);
                            comm.Parameters.AddWithValue("@dsatusof", ObjDeath.dsatusof);
                            comm.Parameters.AddWithValue("@dresiding", ObjDeath.dresiding);
                            comm.Parameters.AddWithValue("@ddiedparish", ObjDeath.ddiedparish);
                            comm.Parameters.AddWithValue("@dage", ObjDeath.dage);
                            comm.Parameters.AddWithValue("@cemetery", ObjDeath.cemetery);
                            comm.Parameters.AddWithValue("@cemeteryparish", ObjDeath.cemeteryparish);
                            comm.Parameters.AddWithValue("@burialday", ObjDeath.burialday);
                            comm.Parameters.AddWithValue("@burialmonth", ObjDeath.burialmonth);
                            comm.Parameters.AddWithValue("@burialyear", ObjDeath.burialyear);
                            comm.Parameters.AddWithValue("@parentname", ObjDeath.parentname);
                            comm.Parameters.AddWithValue("@survivedby", ObjDeath.survivedby);
                            comm.Parameters.AddWithValue("@remarks", ObjDeath.remarks);
                            comm.Parameters.AddWithValue("@registeryear", ObjDeath.registeryear);
                            comm.Parameters.AddWithValue("@registerno", ObjDeath.registerno);
                            comm.Parameters.AddWithValue("@registerchurch", ObjDeath.registerchurch);
                            // The value is turned into text and parsed back with
                            // Convert.ToDateTime, so it must format in a way the current culture
                            // can read again.
                            comm.Parameters.AddWithValue("@registerdate", Convert.ToDateTime(ObjDeath.registerdate.ToString()));
                            comm.Parameters.AddWithValue("@LastUpdated", Convert.ToDateTime(ObjDeath.LastUpdated.ToString()));
                            // New records start live, with IsDeleted set to 0.
                            comm.Parameters.AddWithValue("@IsDeleted", 0);

                        }
                        else
                        {
                            comm.Parameters.AddWithValue("@dname", ObjDeath.dname);
                            comm.Parameters.AddWithValue("@dday", ObjDeath.dday);
                            comm.Parameters.AddWithValue("@dmonth", ObjDeath.dmonth);
                            comm.Parameters.AddWithValue("@dyear", ObjDeath.dyear);
                            comm.Parameters.AddWithValue("@sex", ObjDeath.sex);
                            comm.Parameters.AddWithValue("@DeceasedName", ObjDeath.DeceasedName);
                            comm.Parameters.AddWithValue("@dstatus", ObjDeath.dstatus);
                            comm.Parameters.AddWithValue("@dsatusof", ObjDeath.dsatusof);
                            comm.Parameters.AddWithValue("@dresiding", ObjDeath.dresiding);
                            comm.Parameters.AddWithValue("@ddiedparish", ObjDeath.ddiedparish);
                            comm.Parameters.AddWithValue("@dage", ObjDeath.dage);
                            comm.Parameters.AddWithValue("@cemetery", ObjDeath.cemetery);
                            comm.Parameters.AddWithValue("@cemeteryparish", ObjDeath.cemeteryparish);
                            comm.Parameters.AddWithValue("@burialday", ObjDeath.burialday);
                            comm.Parameters.AddWithValue("@burialmonth", ObjDeath.burialmonth);
                            comm.Parameters.AddWithValue("@burialyear", ObjDeath.burialyear);
                            comm.Parameters.AddWithValue("@parentname", ObjDeath.parentname);
                            comm.Parameters.AddWithValue("@survivedby", ObjDeath.survivedby);
                            comm.Parameters.AddWithValue("@remarks", ObjDeath.remarks);
                            comm.Parameters.AddWithValue("@registeryear", ObjDeath.registeryear);
                            comm.Parameters.AddWithValue("@registerno", ObjDeath.registerno);
                            comm.Parameters.AddWithValue("@registerchurch", ObjDeath.registerchurch);

                            comm.Parameters.AddWithValue("@LastUpdated", Convert.ToDateTime(ObjDeath.LastUpdated.ToString()));
                            // DID goes last because it fills the final placeholder, in the where
                            // clause.
                            comm.Parameters.AddWithValue("@DID", ObjDeath.DID);

                        }

                        conn.Open();
                        comm.ExecuteNonQuery();
                        if (ObjDeath.DID == 0)
                        {
                            // Reusing the command keeps the identity query on the connection that
                            // ran the insert.
                            comm.CommandText = IdentitySQL;
                            // The unboxing cast needs the scalar to be exactly an Int32 and throws
                            // otherwise.
                            result = (int)comm.ExecuteScalar();
                        }
                        else
                        {
                            result = ObjDeath.DID;
                        }


                        // After an update nothing checks that a row matched; the passed DID is
                        // returned either way.
                        return result;

                    }
                    finally
                    {
                        // The using blocks also dispose the connection, so this close only runs
                        // earlier, and an exception from Open or ExecuteNonQuery still passes to
                        // the caller.
                        if (conn != null)
                            if (conn.State != System.Data.ConnectionState.Closed)
                                conn.Close();
                    }
                }
            }
        }


        /// <summary>
        /// Flags the record deleted instead of removing the row, so the search and the duplicate
        /// check skip it afterwards. GetDeathDetails does not filter on isdeleted and still loads
        /// it by ID. An ID that matches no row changes nothing and raises no error.
        /// </summary>
        public static void DeleteDeathRecord(int DeathCertificateID)
        {
            string SQL = "update cms_Death set isdeleted=1 where DID=? ";

            using (OleDbConnection conn = new OleDbConnection(ConnectionStr))
            {
                using (OleDbCommand comm = new OleDbCommand(SQL, conn))
                {
                    try
                    {
                        comm.Parameters.AddWithValue("@DID", DeathCertificateID);
                        conn.Open();
                        comm.ExecuteNonQuery();
                    }
                    finally
                    {
                        if (conn != null)
                            if (conn.State != System.Data.ConnectionState.Closed)
                                conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Loads one record by key into a new Death. When no row matches, the untouched new object
        /// is returned instead of null, and null columns become empty strings, 0 or DateTime.Now.
        /// </summary>
        public static Death GetDeathDetails(int ID)
        {


            SqlDataReader dr = null;
            SqlConnection cn = null;
            try
            {
                Death DeathDetails = new Death();

                // ID is an int, so concatenating it keeps the SQL a plain number; IsDeleted is
                // selected but not copied into the result.
                string SQL = "select DID, dname, dday, dmonth, dyear, sex, DeceasedName, dstatus, dsatusof, dresiding, ddiedparish, dage, cemetery, cemeteryparish, burialday, burialmonth, burialyear, parentname, survivedby, remarks, registeryear, registerno, registerchurch, registerdate, LastUpdated, IsDeleted from cms_Death where DID=" + ID;

                // The select helper from DB opens and closes its own connection for this query.
                DataTable dtable = ExecuteSelectQuery(SQL);

                foreach (DataRow row in dtable.Rows)
                {
                    DeathDetails.DID = row["DID"] == DBNull.Value ? 0 : Convert.ToInt32(row["DID"]);
                    DeathDetails.dname = row["dname"] == DBNull.Value ? string.Empty : Convert.ToString(row["dname"]);
                    DeathDetails.dday = row["dday"] == DBNull.Value ? string.Empty : Convert.ToString(row["dday"]);
                    DeathDetails.dmonth = row["dmonth"] == DBNull.Value ? string.Empty : Convert.ToString(row["dmonth"]);
                    DeathDetails.dyear =  row["dyear"] == DBNull.Value ? string.Empty : Convert.ToString(row["dyear"]);
                    DeathDetails.sex = row["sex"] == DBNull.Value ? string.Empty : Convert.ToString(row["sex"]);
                    DeathDetails.DeceasedName = row["DeceasedName"] == DBNull.Value ? string.Empty : Convert.ToString(row["DeceasedName"]);
                    // dstatus is numeric and reads as 0 for null; GenerateDeathReport recognises
                    // only 1 to 5.
                    DeathDetails.dstatus = row["dstatus"] == DBNull.Value ? 0 : Convert.ToInt32(row["dstatus"]);
                    DeathDetails.dsatusof = row["dsatusof"] == DBNull.Value ? string.Empty : Convert.ToString(row["dsatusof"]);
                    DeathDetails.dresiding = row["dresiding"] == DBNull.Value ? string.Empty : Convert.ToString(row["dresiding"]);
                    DeathDetails.ddiedparish = row["ddiedparish"] == DBNull.Value ? string.Empty : Convert.ToString(row["ddiedparish"]);
                    DeathDetails.dage = row["dage"] == DBNull.Value ? string.Empty : Convert.ToString(row["dage"]);
                    DeathDetails.cemetery =  row["cemetery"] == DBNull.Value ? string.Empty : Convert.ToString(row["cemetery"]);
                    DeathDetails.cemeteryparish =  row["cemeteryparish"] == DBNull.Value ? string.Empty : Convert.ToString(row["cemeteryparish"]);
                    DeathDetails.burialday = row["burialday"] == DBNull.Value ? string.Empty : Convert.ToString(row["burialday"]);
                    DeathDetails.burialmonth =  row["burialmonth"] == DBNull.Value ? string.Empty : Convert.ToString(row["burialmonth"]);
                    DeathDetails.burialyear = row["burialyear"] == DBNull.Value ? string.Empty : Convert.ToString(row["burialyear"]);
                    DeathDetails.parentname = row["parentname"] == DBNull.Value ? string.Empty : Convert.ToString(row["parentname"]);
                    DeathDetails.survivedby =  row["survivedby"] == DBNull.Value ? string.Empty : Convert.ToString(row["survivedby"]);
                    DeathDetails.remarks =  row["remarks"] == DBNull.Value ? string.Empty : Convert.ToString(row["remarks"]);
                    DeathDetails.registeryear =  row["registeryear"] == DBNull.Value ? 0 : Convert.ToInt32(row["registeryear"]);
                    DeathDetails.registerno =  row["registerno"] == DBNull.Value ? 0 : Convert.ToInt32(row["registerno"]);
                    DeathDetails.registerchurch =  row["registerchurch"] == DBNull.Value ? string.Empty : Convert.ToString(row["registerchurch"]);
                    // A null register date or LastUpdated reads as the moment of loading, not as a
                    // blank.
                    DeathDetails.registerdate =  row["registerdate"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["registerdate"]);
                    DeathDetails.LastUpdated =  row["LastUpdated"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["LastUpdated"]);


                }
                return DeathDetails;
            }
            finally
            {
                if (dr != null) if (!dr.IsClosed) dr.Close();
                if (cn != null) if (cn.State != ConnectionState.Closed) cn.Close();
            }
        }


        /// <summary>
        /// Does the same load as GetDeathDetails, then splits five long text fields so the report
        /// can print each one over two template lines.
        /// </summary>
        public static Death GetDeathDetailsForReport(int ID)
        {


            SqlDataReader dr = null;
            SqlConnection cn = null;
            try
            {
                Death DeathDetails = new Death();

                // The column list matches GetDeathDetails; a column added to one load belongs in
                // the other too.
                string SQL = "select DID, dname, dday, dmonth, dyear, sex, DeceasedName, dstatus, dsatusof, dresiding, ddiedparish, dage, cemetery, cemeteryparish, burialday, burialmonth, burialyear, parentname, survivedby, remarks, registeryear, registerno, registerchurch, registerdate, LastUpdated, IsDeleted from cms_Death where DID=" + ID;

                DataTable dtable = ExecuteSelectQuery(SQL);

                foreach (DataRow row in dtable.Rows)
                {
                    DeathDetails.DID = row["DID"] == DBNull.Value ? 0 : Convert.ToInt32(row["DID"]);
                    DeathDetails.dname = row["dname"] == DBNull.Value ? string.Empty : Convert.ToString(row["dname"]);
                    DeathDetails.dday = row["dday"] == DBNull.Value ? string.Empty : Convert.ToString(row["dday"]);
                    DeathDetails.dmonth = row["dmonth"] == DBNull.Value ? string.Empty : Convert.ToString(row["dmonth"]);
                    DeathDetails.dyear =  row["dyear"] == DBNull.Value ? string.Empty : Convert.ToString(row["dyear"]);
                    DeathDetails.sex = row["sex"] == DBNull.Value ? string.Empty : Convert.ToString(row["sex"]);
                    DeathDetails.DeceasedName = row["DeceasedName"] == DBNull.Value ? string.Empty : Convert.ToString(row["DeceasedName"]);
                    DeathDetails.dstatus = row["dstatus"] == DBNull.Value ? 0 : Convert.ToInt32(row["dstatus"]);
                    DeathDetails.dsatusof = row["dsatusof"] == DBNull.Value ? string.Empty : Convert.ToString(row["dsatusof"]);
                    DeathDetails.dresiding = row["dresiding"] == DBNull.Value ? string.Empty : Convert.ToString(row["dresiding"]);
                    DeathDetails.ddiedparish = row["ddiedparish"] == DBNull.Value ? string.Empty : Convert.ToString(row["ddiedparish"]);
                    DeathDetails.dage = row["dage"] == DBNull.Value ? string.Empty : Convert.ToString(row["dage"]);
                    DeathDetails.cemetery =  row["cemetery"] == DBNull.Value ? string.Empty : Convert.ToString(row["cemetery"]);
                    DeathDetails.cemeteryparish =  row["cemeteryparish"] == DBNull.Value ? string.Empty : Convert.ToString(row["cemeteryparish"]);
                    DeathDetails.burialday = row["burialday"] == DBNull.Value ? string.Empty : Convert.ToString(row["burialday"]);
                    DeathDetails.burialmonth =  row["burialmonth"] == DBNull.Value ? string.Empty : Convert.ToString(row["burialmonth"]);
                    DeathDetails.burialyear = row["burialyear"] == DBNull.Value ? string.Empty : Convert.ToString(row["burialyear"]);
                    DeathDetails.parentname = row["parentname"] == DBNull.Value ? string.Empty : Convert.ToString(row["parentname"]);
                    DeathDetails.survivedby =  row["survivedby"] == DBNull.Value ? string.Empty : Convert.ToString(row["survivedby"]);
                    DeathDetails.remarks =  row["remarks"] == DBNull.Value ? string.Empty : Convert.ToString(row["remarks"]);
                    DeathDetails.registeryear =  row["registeryear"] == DBNull.Value ? 0 : Convert.ToInt32(row["registeryear"]);
                    DeathDetails.registerno =  row["registerno"] == DBNull.Value ? 0 : Convert.ToInt32(row["registerno"]);
                    DeathDetails.registerchurch =  row["registerchurch"] == DBNull.Value ? string.Empty : Convert.ToString(row["registerchurch"]);
                    DeathDetails.registerdate =  row["registerdate"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["registerdate"]);
                    DeathDetails.LastUpdated =  row["LastUpdated"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(row["LastUpdated"]);

                    // Each functions.splitter call takes the text and a width. The first element
                    // replaces the field, and the second, with an &nbsp; entity appended, fills
                    // the matching field ending in 2, so that second line never becomes empty text
                    // in the HTML.
                    string[] ary;

                    // Each field has its own width, from 25 for dsatusof to 68 for remarks.
                    ary = functions.splitter(DeathDetails.dyear, 30);
                    DeathDetails.dyear = ary[0];
                    DeathDetails.dyear2 = ary[1] + "&nbsp;";

                    ary = functions.splitter(DeathDetails.dsatusof, 25);
                    DeathDetails.dsatusof = ary[0];
                    DeathDetails.dsatusof2 = ary[1] + "&nbsp;";

                    ary = functions.splitter(DeathDetails.burialyear, 29);
                    DeathDetails.burialyear = ary[0];
                    DeathDetails.burialyear2 = ary[1] + "&nbsp;";

                    ary = functions.splitter(DeathDetails.parentname, 42);
                    DeathDetails.parentname = ary[0];
                    DeathDetails.parentname2 = ary[1] + "&nbsp;";

                    ary = functions.splitter(DeathDetails.remarks, 68);
                    DeathDetails.remarks = ary[0];
                    DeathDetails.remarks2 = ary[1] + "&nbsp;";
                }
                // With no matching row the split never runs, so the fields ending in 2 keep
                // whatever a new Death holds.
                return DeathDetails;
            }
            finally
            {
                if (dr != null) if (!dr.IsClosed) dr.Close();
                if (cn != null) if (cn.State != ConnectionState.Closed) cn.Close();
            }
        }

        /// <summary>
        /// Builds death.html in Program.ReportPath from the death.rpt template for one record and
        /// returns 'OK', or passes back 'TFDE' when the template loader returns it, in which case
        /// no file is written.
        /// </summary>
        public static string GenerateDeathReport(int CertificateID)
        {
            // Goes through the report loader, so the fields here are already split for the
            // two-line placeholders.
            Death objDeath = GetDeathDetailsForReport(CertificateID);

            //get the report template
            string Template = functions.GetReportTemplate("death.rpt");
            if (Template == "TFDE") return "TFDE";

            // ReportPath is joined with no separator, so it must already end with one.
            string _ReportFilePath = Program.ReportPath + "death.html";

            // These defaults apply to every sex value except 'male' in any letter case, including
            // an empty one: they wrap male, son and He in the marker spans and leave female,
            // daughter and She plain.
            string _sex = @"<span class='cmark'><span class='coffsetMark'>male</span></span> / female";
            string _heshe = @"<span class='cancelled'>He</span>/She was <span class='cmark'><span class='coffsetMark'>son</span></span> / daughter of";

             string _heshe2 = @"<span><span class='cancelled'>He</span>/She is buried in the Cemetery of</span>";
             // ToLower makes 'Male' or 'MALE' match as well; a null sex would throw, but the
             // loader maps a null column to an empty string.
             if (objDeath.sex.ToLower() == "male")
            {
                 // For male the markers move to female, daughter and She.
                 _sex = @"male / <span class='cmark'><span class='coffsetMark'>female</span></span>";
                 _heshe = @"He/ <span class='cancelled'>She</span> was son / <span class='cmark'><span class='coffsetMark'>daughter</span></span> of";
                 _heshe2 = @"<span>He/ <span class='cancelled'>She </span> is buried in the Cemetery of</span>";
            }

            string _status ="";

            // Each case wraps every option except one in marker spans: 1 leaves bachelor plain, 2
            // spinster, 3 married to, 4 widower and 5 widow. Any other value, including the 0 that
            // a null dstatus loads as, leaves _status empty, so #STATUS# is replaced with nothing.
            switch (objDeath.dstatus)
            {
                case 1:  _status = @"bachelor /<span class='cmark'><span class='coffsetMark'>spinster / married to / widower/widow of</span></span>";
                    break;
                case 2: _status = @"<span class='cmark'><span class='coffsetMark'>bachelor</span></span> / spinster /<span class='cmark'><span class='coffsetMark'>married to / widower/widow of</span></span>";
                    break;
                case 3: _status = @"<span class='cmark'><span class='coffsetMark'>bachelor / spinster</span></span> / married to /<span class='cmark'><span class='coffsetMark'>widower/widow of</span></span>";
                    break;
                case 4: _status = @"<span class='cmark'><span class='coffsetMark'>bachelor / spinster / married to</span></span> / widower/<span class='cmark'><span class='coffsetMark'>widow</span></span> of";
                    break;
                case 5: _status = @"<span class='cmark'><span class='coffsetMark'>bachelor / spinster / married to / widower</span></span>/ widow of";
                    break;
                        
            }

          

            // String.Replace swaps every occurrence of each tag; pairs such as #DYEAR# and
            // #DYEAR2# cannot clash because the closing # keeps the shorter tag from matching
            // inside the longer one.
            Template = Template.Replace("#DNAME#", objDeath.dname);
            Template = Template.Replace("#DDAY#", objDeath.dday);
            Template = Template.Replace("#DMONTH#", objDeath.dmonth);
            Template = Template.Replace("#DYEAR#", objDeath.dyear);
            Template = Template.Replace("#DYEAR2#", objDeath.dyear2);
            Template = Template.Replace("#SEX#", _sex);
            Template = Template.Replace("#DECEASEDNAME#", objDeath.DeceasedName);
            // #STATUS1# and #STATUS2# take the split dsatusof text, while #STATUS# further down
            // takes the marker HTML built from dstatus.
            Template = Template.Replace("#STATUS1#", objDeath.dsatusof);
            Template = Template.Replace("#STATUS2#", objDeath.dsatusof2);
            Template = Template.Replace("#DRESIDING#", objDeath.dresiding);
            Template = Template.Replace("#DDIEDPARISH#", objDeath.ddiedparish);
            Template = Template.Replace("#DAGE#", objDeath.dage);
            Template = Template.Replace("#CEMETERY#", objDeath.cemetery);
            Template = Template.Replace("#CEMETERYPARISH#", objDeath.cemeteryparish);
            Template = Template.Replace("#BURIALDAY#", objDeath.burialday);
            Template = Template.Replace("#BURIALMONTH#", objDeath.burialmonth);
            Template = Template.Replace("#BURIALYEAR#", objDeath.burialyear);
            Template = Template.Replace("#BURIALYEAR2#", objDeath.burialyear2);
            Template = Template.Replace("#PARENTNAME#", objDeath.parentname);
            Template = Template.Replace("#PARENTNAME2#", objDeath.parentname2);
            Template = Template.Replace("#SURVIVEDBY#", objDeath.survivedby);
            Template = Template.Replace("#REMARKS#", objDeath.remarks);
            Template = Template.Replace("#REMARKS2#", objDeath.remarks2);
            // The register year and number are ints, so a missing value prints as 0.
            Template = Template.Replace("#REGISTERYEAR#", objDeath.registeryear.ToString());
            Template = Template.Replace("#REGISTERNO#", objDeath.registerno.ToString());
            Template = Template.Replace("#REGISTERCHURCH#", objDeath.registerchurch);

            Template = Template.Replace("#HESHE#", _heshe);
            Template = Template.Replace("#HESHE2#", _heshe2);
            Template = Template.Replace("#STATUS#", _status);

            // #REGISTERDATE# gets today's date, not the stored registerdate, as a two-digit day,
            // the abbreviated month name of the current culture and a four-digit year.
            Template = Template.Replace("#REGISTERDATE#", DateTime.Today.ToString("dd-MMM-yyyy"));
          

            // The old report is deleted first and the new text is then written as UTF-8;
            // File.WriteAllText with Encoding.UTF8 also writes a byte order mark.
            if (File.Exists(_ReportFilePath))
            {
                File.Delete(_ReportFilePath);

            }

            File.WriteAllText(_ReportFilePath, Template, Encoding.UTF8);

            return "OK";


        }
    }
}
