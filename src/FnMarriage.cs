/*
 * Stores, finds, loads and soft-deletes marriage register entries in the cms_marriage table
 * through OleDb, using Access-style SQL with positional "?" parameters, "&" string joining, "top
 * N" and "@@Identity", and turns one entry into an HTML certificate. A caller can check a register
 * year and number with CheckDuplicateRegNo, then save with SaveMarriageDetails, which inserts when
 * the ID is 0 and updates otherwise and returns the row's ID either way. GenerateMarriageReport
 * loads a row through GetMarriageDetailsForReport, fills the "marriage.rpt" template and writes
 * the result to marriage.html under Program.ReportPath. The methods share no state beyond
 * DB.ConnectionStr, the table and that output file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Text;

namespace ChurchCerts
{
    /// <summary>
    /// Holds static methods only, so nothing is kept between calls. Each method opens its own
    /// connection or goes through DB.ExecuteSelectQuery, and every query except the by-ID loads
    /// filters on isdeleted=0.
    /// </summary>
    public class FnMarriage:DB
    {
       
        /// <summary>
        /// Returns one lightweight row per live record, newest ID first. A blank name or year skips
        /// that filter, so a call with both blank lists every live record. NameOfBrideOrGroom and
        /// YearOfRegistration must not be null, because Trim is called on them. A non-blank year
        /// must parse as an integer.
        /// </summary>
        public static List<MarriageLimited> SearchMarriage(string NameOfBrideOrGroom, string YearOfRegistration="", int DisplayRecordsCount = -1)
        {
            SqlDataReader dr = null; SqlConnection cn = null;
            try
            {
                string sqlSearch = "";
                List<MarriageLimited> result = new List<MarriageLimited>();
                // -1 leaves out TOP and returns every match. Any other value is written into the
                // SQL as "top N", so 50 gives "Select top 50  ID, ...". Because TOP works together
                // with the ORDER BY added below, it keeps the N highest IDs.
                if (DisplayRecordsCount == -1)
                    sqlSearch = "Select ";
                else
                    sqlSearch = "Select top " + DisplayRecordsCount + " ";

                // The year and number are joined in SQL with "&", so registeryear 2015 and
                // registerno 37 come back as the single text column registeryearNo "2015-37". Rows
                // marked isdeleted=1 by DeleteMarriageRecord never appear here.
                sqlSearch = sqlSearch+ " ID, gname, bname, registeryear &'-' & registerno as registeryearNo from cms_marriage where isdeleted=0";
                //search parms
                if(NameOfBrideOrGroom.Trim()!="")
                     sqlSearch = sqlSearch + " and (gname like ? or bname like ?) ";
                // The year is compared for equality against a parameter that is added later as an
                // int. Only the emptiness test uses the trimmed value at this point.
                if(YearOfRegistration.Trim()!="")
                    sqlSearch = sqlSearch + " and  registeryear=?";
                // Sorting on ID descending puts the most recently inserted rows first, and it
                // decides which rows TOP keeps.
                sqlSearch = sqlSearch + " Order by ID desc";
                DataTable dt = new DataTable();
                // Fill opens and closes this connection by itself, so the method never calls Open.
                // The using blocks dispose the connection, command and adapter even if Fill
                // throws.
                using (OleDbConnection searchCn = new OleDbConnection(DB.ConnectionStr))
                {
                    using (OleDbCommand cmd = new OleDbCommand(sqlSearch, searchCn))
                    {
                        // OleDb binds parameters by position and ignores the "@" names. These
                        // values must be added in the same order as the "?" marks were appended
                        // above: groom-name pattern, bride-name pattern, then year. The same Trim
                        // tests as when building the SQL keep the count equal to the number of
                        // placeholders.
                        if (NameOfBrideOrGroom.Trim() != "")
                        {
                            // The untrimmed input is wrapped in "%" on both sides, so "ann"
                            // becomes "%ann%" and matches the text anywhere in gname or bname.
                            // Leading or trailing spaces in the input stay in the pattern.
                            cmd.Parameters.AddWithValue("@gname", "%" + NameOfBrideOrGroom + "%");
                            cmd.Parameters.AddWithValue("@bname", "%" + NameOfBrideOrGroom + "%");
                        }
                        if (YearOfRegistration.Trim() != "")
                            cmd.Parameters.AddWithValue("@registeryear", Convert.ToInt32(YearOfRegistration.Trim()));
                        using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                    }
                }
                // Each DataRow becomes a MarriageLimited. A DBNull ID maps to 0 and DBNull names
                // or joined register text map to empty strings, so callers never get DBNull.
                foreach (DataRow item in dt.Rows)
                {
                    MarriageLimited objMarriage = new MarriageLimited();
                    objMarriage.ID = item["ID"]==System.DBNull.Value ? 0: Convert.ToInt32(item["ID"]);
                    objMarriage.gname = item["gname"]==System.DBNull.Value ? string.Empty: Convert.ToString(item["gname"]);
                    objMarriage.bname = item["bname"]==System.DBNull.Value ? string.Empty: Convert.ToString(item["bname"]);
                    objMarriage.registeryearNo = item["registeryearNo"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["registeryearNo"]);
                    result.Add(objMarriage);
                }
                // When no row matches, the result is an empty list, never null.
                return result;
            }
            finally
            {
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                if (cn != null && cn.State != ConnectionState.Closed)
                    cn.Close();
            }
        }
       //this is for checking duplicate registration no
        public static string CheckDuplicateRegNo(int RegYear,int RegNo, int CID)
        {
            SqlDataReader dr = null; SqlConnection cn = null; 
            try
          {
              // Returns the couple name of another live record that already holds this register
              // year and number. The three ints are spliced into the SQL as number literals, so
              // RegYear 2015, RegNo 37 and CID 12 give "registeryear=2015 and registerno=37 and
              // isdeleted=0 and ID<>12". Excluding CID stops a record being edited from matching
              // itself. Passing an ID that no row has checks against every live record.
              string sqlCheck = "select gname & ' and ' &  bname as couplename   from cms_marriage where registeryear=" + RegYear + " and  registerno=" + RegNo + " and isdeleted=0 and ID<>" + CID;
              // DB.ExecuteSelectQuery runs the text and hands back a DataTable, so this method
              // opens no connection of its own.
              DataTable dt = DB.ExecuteSelectQuery(sqlCheck);
              string result="";
              // If several rows clash, each one overwrites result, so only the last row's couple
              // name ("groom and bride") is returned.
              foreach (DataRow item in dt.Rows)
              {
                  result = item["couplename"]==System.DBNull.Value ? "": Convert.ToString(item["couplename"]);
              }
              // An empty string means no other live record uses this year and number pair.
              return result;
          }
          finally
          {
              if (dr != null && !dr.IsClosed)
                  dr.Close();
              if (cn != null && cn.State != ConnectionState.Closed)
                  cn.Close();
          }
        }
        /// <summary>
        /// Writes a Marriage to the table and returns its row ID. ID 0 means a new row, which is
        /// inserted with isdeleted=0 and whose new autonumber is read back. Any other ID updates
        /// that row in place and is returned unchanged. The connection is opened only after every
        /// parameter has been added.
        /// </summary>
        public static int SaveMarriageDetails(Marriage ObjMarriage)
        {
            string sqlSave = "";

            // The same ID test is repeated when adding parameters and when reading the identity.
            // All three must stay in step, or the parameter count or order will not match the SQL.
            if (ObjMarriage.ID == 0)
            {
                sqlSave = "insert into `cms_marriage` (`gname`, `bname`, `gfullname`, `gfather`, `gmother`, `gbirthplace`, `gresidence`, `gchurchchapel`, `gchurch`, `garchordiocese`, `garchdiocese`, `gprofession`, `gbachorwidow`, `gbachelor`, `bfullname`, `bfather`, `bmother`, `bbirthplace`, `bresidence`, `bchurchchapel`, `bchurch`, `barchordiocese`, `barchdiocese`, `bprofession`, `bspinster`, `bspinsterwidow`, `marriageday`, `marriagemonth`, `marriageyear`, `marriageinchurchchapel`, `marriagechurch`, `priest`, `witness`, `remarks`, `registeryear`, `registerno`, `churchof`, `rdate`, `lastmodified`, `isdeleted`) values (?,?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

            }
            else
            {
                // The update sets neither rdate nor isdeleted. Editing a record therefore keeps
                // its original rdate and cannot bring back a soft-deleted row. ID is the last
                // placeholder, in the WHERE clause.
                sqlSave = "update cms_marriage set gname=?,bname=?, gfullname=?, gfather=?, gmother=?, gbirthplace=?, gresidence=?, gchurchchapel=?, gchurch=?, garchordiocese=?, garchdiocese=?, gprofession=?, gbachorwidow=?, gbachelor=?, bfullname=?, bfather=?, bmother=?, bbirthplace=?, bresidence=?, bchurchchapel=?, bchurch=?, barchordiocese=?, barchdiocese=?, bprofession=?, bspinster=?, bspinsterwidow=?, marriageday=?, marriagemonth=?, marriageyear=?, marriageinchurchchapel=?, marriagechurch=?, priest=?, witness=?, remarks=?, registeryear=?, registerno=?, churchof=?, lastmodified=? where ID=? ";
            }

            // @@Identity returns the last autonumber made on the same connection. That is why it
            // runs on this command and connection straight after the insert, before the connection
            // closes.
            string sqlIdentity = "Select @@Identity";   

            int id = 0;

            using (OleDbConnection cn = new OleDbConnection(DB.ConnectionStr))
            {
                using (OleDbCommand cmd = new OleDbCommand(sqlSave, cn))
                {
                    try
                    {
                        // Parameters are added in exactly the column order of the insert list,
                        // because OleDb matches by position only. Adding, removing or reordering a
                        // column means changing the SQL text and this list together.
                        if (ObjMarriage.ID == 0)
                        {
                            cmd.Parameters.AddWithValue("@gname", ObjMarriage.gname);
                            cmd.Parameters.AddWithValue("@bname", ObjMarriage.bname);
                            cmd.Parameters.AddWithValue("@gfullname", ObjMarriage.gfullname);
                            cmd.Parameters.AddWithValue("@gfather", ObjMarriage.gfather);
                            cmd.Parameters.AddWithValue("@gmother", ObjMarriage.gmother);
                            cmd.Parameters.AddWithValue("@gbirthplace", ObjMarriage.gbirthplace);
                            cmd.Parameters.AddWithValue("@gresidence", ObjMarriage.gresidence);
                            cmd.Parameters.AddWithValue("@gchurchchapel", ObjMarriage.gchurchchapel);
                            cmd.Parameters.AddWithValue("@gchurch", ObjMarriage.gchurch);
                            cmd.Parameters.AddWithValue("@garchordiocese", ObjMarriage.garchordiocese);
                            cmd.Parameters.AddWithValue("@garchdiocese", ObjMarriage.garchdiocese);
                            cmd.Parameters.AddWithValue("@gprofession", ObjMarriage.gprofession);
                            cmd.Parameters.AddWithValue("@gbachorwidow", ObjMarriage.gbachorwidow);
                            cmd.Parameters.AddWithValue("@gbachelor", ObjMarriage.gbachelor);
                            cmd.Parameters.AddWithValue("@bfullname", ObjMarriage.bfullname);
                            cmd.Parameters.AddWithValue("@bfather", ObjMarriage.bfather);
                            cmd.Parameters.AddWithValue("@bmother", ObjMarriage.bmother);
                            cmd.Parameters.AddWithValue("@bbirthplace", ObjMarriage.bbirthplace);
                            cmd.Parameters.AddWithValue("@bresidence", ObjMarriage.bresidence);
                            cmd.Parameters.AddWithValue("@bchurchchapel", ObjMarriage.bchurchchapel);
                            cmd.Parameters.AddWithValue("@bchurch", ObjMarriage.bchurch);
                            cmd.Parameters.AddWithValue("@barchordiocese", ObjMarriage.barchordiocese);
                            cmd.Parameters.AddWithValue("@barchdiocese", ObjMarriage.barchdiocese);
                            cmd.Parameters.AddWithValue("@bprofession", ObjMarriage.bprofession);
                            cmd.Parameters.AddWithValue("@bspinster", ObjMarriage.bspinster);
                            cmd.Parameters.AddWithValue("@bspinsterwidow", ObjMarriage.bspinsterwidow);
                            cmd.Parameters.AddWithValue("@marriageday", ObjMarriage.marriageday);
                            cmd.Parameters.AddWithValue("@marriagemonth", ObjMarriage.marriagemonth);
                            cmd.Parameters.AddWithValue("@marriageyear", ObjMarriage.marriageyear);
                            cmd.Parameters.AddWithValue("@marriageinchurchchapel", ObjMarriage.marriageinchurchchapel);
                            cmd.Parameters.AddWithValue("@marriagechurch", ObjMarriage.marriagechurch);
                            cmd.Parameters.AddWithValue("@priest", ObjMarriage.priest);
                            cmd.Parameters.AddWithValue("@witness", ObjMarriage.witness);
                            cmd.Parameters.AddWithValue("@remarks", ObjMarriage.remarks);
                            cmd.Parameters.AddWithValue("@registeryear", ObjMarriage.registeryear);
                            cmd.Parameters.AddWithValue("@registerno", ObjMarriage.registerno);
                            cmd.Parameters.AddWithValue("@churchof", ObjMarriage.churchof);
                            // Formatting to the short date string and parsing it back in the same
                            // culture drops the time of day, so rdate is stored as midnight of its
                            // date.
                            cmd.Parameters.AddWithValue("@rdate", Convert.ToDateTime(ObjMarriage.rdate.ToShortDateString()));
                            // Going through the default ToString and back keeps the date and the
                            // time to the second but drops fractions of a second.
                            cmd.Parameters.AddWithValue("@lastmodified", Convert.ToDateTime(ObjMarriage.lastmodified.ToString()));
                            // A new row always starts as not deleted, whatever the Marriage object
                            // holds.
                            cmd.Parameters.AddWithValue("@isdeleted", 0);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@gname", ObjMarriage.gname);
                            cmd.Parameters.AddWithValue("@bname", ObjMarriage.bname);
                            cmd.Parameters.AddWithValue("@gfullname", ObjMarriage.gfullname);
                            cmd.Parameters.AddWithValue("@gfather", ObjMarriage.gfather);
                            cmd.Parameters.AddWithValue("@gmother", ObjMarriage.gmother);
                            cmd.Parameters.AddWithValue("@gbirthplace", ObjMarriage.gbirthplace);
                            cmd.Parameters.AddWithValue("@gresidence", ObjMarriage.gresidence);
                            cmd.Parameters.AddWithValue("@gchurchchapel", ObjMarriage.gchurchchapel);
                            cmd.Parameters.AddWithValue("@gchurch", ObjMarriage.gchurch);
                            cmd.Parameters.AddWithValue("@garchordiocese", ObjMarriage.garchordiocese);
                            cmd.Parameters.AddWithValue("@garchdiocese", ObjMarriage.garchdiocese);
                            cmd.Parameters.AddWithValue("@gprofession", ObjMarriage.gprofession);
                            cmd.Parameters.AddWithValue("@gbachorwidow", ObjMarriage.gbachorwidow);
                            cmd.Parameters.AddWithValue("@gbachelor", ObjMarriage.gbachelor);
                            cmd.Parameters.AddWithValue("@bfullname", ObjMarriage.bfullname);
                            cmd.Parameters.AddWithValue("@bfather", ObjMarriage.bfather);
                            cmd.Parameters.AddWithValue("@bmother", ObjMarriage.bmother);
                            cmd.Parameters.AddWithValue("@bbirthplace", ObjMarriage.bbirthplace);
                            cmd.Parameters.AddWithValue("@bresidence", ObjMarriage.bresidence);
                            cmd.Parameters.AddWithValue("@bchurchchapel", ObjMarriage.bchurchchapel);
                            cmd.Parameters.AddWithValue("@bchurch", ObjMarriage.bchurch);
                            cmd.Parameters.AddWithValue("@barchordiocese", ObjMarriage.barchordiocese);
                            cmd.Parameters.AddWithValue("@barchdiocese", ObjMarriage.barchdiocese);
                            cmd.Parameters.AddWithValue("@bprofession", ObjMarriage.bprofession);
                            cmd.Parameters.AddWithValue("@bspinster", ObjMarriage.bspinster);
                            cmd.Parameters.AddWithValue("@bspinsterwidow", ObjMarriage.bspinsterwidow);
                            cmd.Parameters.AddWithValue("@marriageday", ObjMarriage.marriageday);
                            cmd.Parameters.AddWithValue("@marriagemonth", ObjMarriage.marriagemonth);
                            cmd.Parameters.AddWithValue("@marriageyear", ObjMarriage.marriageyear);
                            cmd.Parameters.AddWithValue("@marriageinchurchchapel", ObjMarriage.marriageinchurchchapel);
                            cmd.Parameters.AddWithValue("@marriagechurch", ObjMarriage.marriagechurch);
                            cmd.Parameters.AddWithValue("@priest", ObjMarriage.priest);
                            cmd.Parameters.AddWithValue("@witness", ObjMarriage.witness);
                            cmd.Parameters.AddWithValue("@remarks", ObjMarriage.remarks);
                            cmd.Parameters.AddWithValue("@registeryear", ObjMarriage.registeryear);
                            cmd.Parameters.AddWithValue("@registerno", ObjMarriage.registerno);
                            cmd.Parameters.AddWithValue("@churchof", ObjMarriage.churchof);
                            cmd.Parameters.AddWithValue("@lastmodified", Convert.ToDateTime(ObjMarriage.lastmodified.ToString()));
                            // In the update the ID comes after lastmodified, matching the WHERE
                            // placeholder that closes the SQL.
                            cmd.Parameters.AddWithValue("@ID", ObjMarriage.ID);
                        }

                        // Opening here, after all parameters are in place, means no connection is
                        // held while they are built.
                        cn.Open();
                        cmd.ExecuteNonQuery();

                        // Only the insert path needs a second round trip. For an update the
                        // caller's ID is already the row's key.
                        if (ObjMarriage.ID == 0)
                        {
                            cmd.CommandText = sqlIdentity;
                            // The same command is reused with new text, and the cast requires the
                            // scalar to come back as a boxed int. Any other type throws
                            // InvalidCastException after the row has already been inserted.
                            id = (int)cmd.ExecuteScalar();
                        }
                        else
                            id = ObjMarriage.ID;

                        return id;
                    }
                    finally
                    {
                        // This closes the connection whether the statements succeed or throw. The
                        // using blocks then dispose the command and connection.
                        if (cn != null && cn.State != ConnectionState.Closed)
                            cn.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Soft-deletes by setting isdeleted=1 on the given ID. The row stays in the table: it
        /// drops out of SearchMarriage and CheckDuplicateRegNo, but GetMarriageDetails can still
        /// load it by ID. An ID that matches no row changes nothing and raises no error.
        /// </summary>
        public static void DeleteMarriageRecord(int MarriageCertificateID)
        {
            string sqlDelete = "update cms_Marriage set isdeleted=1 where ID=? ";
            using (OleDbConnection cn = new OleDbConnection(DB.ConnectionStr))
            {
                using (OleDbCommand cmd = new OleDbCommand(sqlDelete, cn))
                { 
                    try
                    {
                        cmd.Parameters.AddWithValue("@ID", MarriageCertificateID);
                        cn.Open();
                        cmd.ExecuteNonQuery();
                    }
                    finally
                    {
                        if (cn != null && cn.State != ConnectionState.Closed)
                            cn.Close();
                    }
                }
            }
        }
     
        /// <summary>
        /// Loads every stored column of one record into a full Marriage for editing. The WHERE
        /// clause does not test isdeleted, so soft-deleted rows load too.
        /// </summary>
        public static Marriage GetMarriageDetails(int ID)
        {
            SqlDataReader dr = null; SqlConnection cn = null;
            try
            {
                Marriage objMarriage = new Marriage();

                // ID is an int, so splicing it into the text yields a plain number literal.
                // isdeleted is selected but is not copied into the object below.
                string sqlGetValues = "select ID,gname,bname, gfullname, gfather, gmother, gbirthplace, gresidence, gchurchchapel, gchurch, garchordiocese, garchdiocese, gprofession, gbachorwidow, gbachelor, bfullname, bfather, bmother, bbirthplace, bresidence, bchurchchapel, bchurch, barchordiocese, barchdiocese, bprofession, bspinster, bspinsterwidow, marriageday, marriagemonth, marriageyear, marriageinchurchchapel, marriagechurch, priest, witness, remarks, registeryear, registerno, churchof, rdate, lastmodified, isdeleted from cms_Marriage where ID=" + ID;
                DataTable dt = DB.ExecuteSelectQuery(sqlGetValues);
                // ID is the key, so at most one row is expected. If none match, the loop body
                // never runs and the caller gets a newly constructed Marriage with no field filled
                // from the database.
                foreach (DataRow item in dt.Rows)
                {
                    objMarriage.ID = item["ID"] == System.DBNull.Value ? 0 : Convert.ToInt32(item["ID"]);
                    objMarriage.gname = item["gname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gname"]);
                    objMarriage.bname = item["bname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bname"]);
                    objMarriage.gfullname = item["gfullname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gfullname"]);
                    objMarriage.gfather = item["gfather"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gfather"]);
                    objMarriage.gmother = item["gmother"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gmother"]);
                    objMarriage.gbirthplace = item["gbirthplace"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gbirthplace"]);
                    objMarriage.gresidence = item["gresidence"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gresidence"]);
                    objMarriage.gchurchchapel = item["gchurchchapel"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gchurchchapel"]);
                    objMarriage.gchurch = item["gchurch"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gchurch"]);
                    objMarriage.garchordiocese = item["garchordiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["garchordiocese"]);
                    objMarriage.garchdiocese = item["garchdiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["garchdiocese"]);
                    objMarriage.gprofession = item["gprofession"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gprofession"]);
                    objMarriage.gbachorwidow = item["gbachorwidow"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gbachorwidow"]);
                    objMarriage.gbachelor = item["gbachelor"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gbachelor"]);
                    objMarriage.bfullname = item["bfullname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bfullname"]);
                    objMarriage.bfather = item["bfather"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bfather"]);
                    objMarriage.bmother = item["bmother"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bmother"]);
                    objMarriage.bbirthplace = item["bbirthplace"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bbirthplace"]);
                    objMarriage.bresidence = item["bresidence"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bresidence"]);
                    objMarriage.bchurchchapel = item["bchurchchapel"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bchurchchapel"]);
                    objMarriage.bchurch = item["bchurch"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bchurch"]);
                    objMarriage.barchordiocese = item["barchordiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["barchordiocese"]);
                    objMarriage.barchdiocese = item["barchdiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["barchdiocese"]);
                    objMarriage.bprofession = item["bprofession"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bprofession"]);
                    objMarriage.bspinster = item["bspinster"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bspinster"]);
                    objMarriage.bspinsterwidow = item["bspinsterwidow"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bspinsterwidow"]);
                    objMarriage.marriageday = item["marriageday"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriageday"]);
                    objMarriage.marriagemonth = item["marriagemonth"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriagemonth"]);
                    objMarriage.marriageyear = item["marriageyear"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriageyear"]);
                    objMarriage.marriageinchurchchapel = item["marriageinchurchchapel"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriageinchurchchapel"]);
                    objMarriage.marriagechurch = item["marriagechurch"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriagechurch"]);
                    objMarriage.priest = item["priest"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["priest"]);
                    objMarriage.witness = item["witness"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["witness"]);
                    objMarriage.remarks = item["remarks"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["remarks"]);
                    // A NULL register year or number becomes 0, not an error. These two columns
                    // are the int fields that CheckDuplicateRegNo compares.
                    objMarriage.registeryear = item["registeryear"] == System.DBNull.Value ? 0 : Convert.ToInt32(item["registeryear"]);
                    objMarriage.registerno = item["registerno"] == System.DBNull.Value ? 0 : Convert.ToInt32(item["registerno"]);
                    objMarriage.churchof = item["churchof"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["churchof"]);
                    // Missing dates fall back to the current time. Saving such an object back
                    // would write that time as lastmodified; an update never writes rdate.
                    objMarriage.rdate = item["rdate"] == System.DBNull.Value ? DateTime.Now : Convert.ToDateTime(item["rdate"]);
                    objMarriage.lastmodified = item["lastmodified"] == System.DBNull.Value ? DateTime.Now : Convert.ToDateTime(item["lastmodified"]);
                }
                  
                // This is the same object built before the query, whether or not a row filled it.
                return objMarriage; 
            }
            finally
            {
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                if (cn != null && cn.State != ConnectionState.Closed)
                    cn.Close();
            }
        }
        /// <summary>
        /// Loads a record the same way as GetMarriageDetails, then breaks four long text fields
        /// into two parts each for the two-line slots in the certificate template.
        /// </summary>
        public static Marriage GetMarriageDetailsForReport(int ID)
        {
            SqlDataReader dr = null; SqlConnection cn = null;
            try
            {
                Marriage objMarriage = new Marriage();

                string sqlGetValues = "select ID,gname,bname, gfullname, gfather, gmother, gbirthplace, gresidence, gchurchchapel, gchurch, garchordiocese, garchdiocese, gprofession, gbachorwidow, gbachelor, bfullname, bfather, bmother, bbirthplace, bresidence, bchurchchapel, bchurch, barchordiocese, barchdiocese, bprofession, bspinster, bspinsterwidow, marriageday, marriagemonth, marriageyear, marriageinchurchchapel, marriagechurch, priest, witness, remarks, registeryear, registerno, churchof, rdate, lastmodified, isdeleted from cms_Marriage where ID=" + ID;
                DataTable dt = DB.ExecuteSelectQuery(sqlGetValues);
                // Reused for the four splits below. Only the first two elements of each array
                // returned by functions.splitter are read.
                string[] arr;
                foreach (DataRow item in dt.Rows)
                {
                    objMarriage.ID = item["ID"] == System.DBNull.Value ? 0 : Convert.ToInt32(item["ID"]);
                    objMarriage.gname = item["gname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gname"]);
                    objMarriage.bname = item["bname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bname"]);
                    objMarriage.gfullname = item["gfullname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gfullname"]);
                    objMarriage.gfather = item["gfather"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gfather"]);
                    objMarriage.gmother = item["gmother"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gmother"]);
                    objMarriage.gbirthplace = item["gbirthplace"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gbirthplace"]);
                    objMarriage.gresidence = item["gresidence"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gresidence"]);
                    objMarriage.gchurchchapel = item["gchurchchapel"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gchurchchapel"]);
                    objMarriage.gchurch = item["gchurch"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gchurch"]);
                    objMarriage.garchordiocese = item["garchordiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["garchordiocese"]);
                    objMarriage.garchdiocese = item["garchdiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["garchdiocese"]);
                    objMarriage.gprofession = item["gprofession"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gprofession"]);
                    objMarriage.gbachorwidow = item["gbachorwidow"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gbachorwidow"]);
                    objMarriage.gbachelor = item["gbachelor"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["gbachelor"]);
                    objMarriage.bfullname = item["bfullname"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bfullname"]);
                    objMarriage.bfather = item["bfather"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bfather"]);
                    objMarriage.bmother = item["bmother"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bmother"]);
                    objMarriage.bbirthplace = item["bbirthplace"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bbirthplace"]);
                    objMarriage.bresidence = item["bresidence"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bresidence"]);
                    objMarriage.bchurchchapel = item["bchurchchapel"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bchurchchapel"]);
                    objMarriage.bchurch = item["bchurch"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bchurch"]);
                    objMarriage.barchordiocese = item["barchordiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["barchordiocese"]);
                    objMarriage.barchdiocese = item["barchdiocese"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["barchdiocese"]);
                    objMarriage.bprofession = item["bprofession"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bprofession"]);
                    objMarriage.bspinster = item["bspinster"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bspinster"]);
                    objMarriage.bspinsterwidow = item["bspinsterwidow"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["bspinsterwidow"]);
                    objMarriage.marriageday = item["marriageday"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriageday"]);
                    objMarriage.marriagemonth = item["marriagemonth"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriagemonth"]);
                    objMarriage.marriageyear = item["marriageyear"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriageyear"]);
                    objMarriage.marriageinchurchchapel = item["marriageinchurchchapel"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriageinchurchchapel"]);
                    objMarriage.marriagechurch = item["marriagechurch"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["marriagechurch"]);
                    objMarriage.priest = item["priest"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["priest"]);
                    objMarriage.witness = item["witness"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["witness"]);
                    objMarriage.remarks = item["remarks"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["remarks"]);
                    objMarriage.registeryear = item["registeryear"] == System.DBNull.Value ? 0 : Convert.ToInt32(item["registeryear"]);
                    objMarriage.registerno = item["registerno"] == System.DBNull.Value ? 0 : Convert.ToInt32(item["registerno"]);
                    objMarriage.churchof = item["churchof"] == System.DBNull.Value ? string.Empty : Convert.ToString(item["churchof"]);
                    objMarriage.rdate = item["rdate"] == System.DBNull.Value ? DateTime.Now : Convert.ToDateTime(item["rdate"]);
                    objMarriage.lastmodified = item["lastmodified"] == System.DBNull.Value ? DateTime.Now : Convert.ToDateTime(item["lastmodified"]);

                    // Each field keeps the first part returned by functions.splitter and its "2"
                    // field gets the second part plus "&nbsp;". The second arguments differ per
                    // field: 44 for the groom's full name, 22 for the priest, 27 for the witness
                    // and 69 for the remarks. The appended entity gives each second slot at least
                    // a non-breaking space even when the second part is empty.
                    arr = functions.splitter(objMarriage.gfullname, 44); objMarriage.gfullname = arr[0]; objMarriage.gfullname2 = arr[1]+"&nbsp;";
                    arr = functions.splitter(objMarriage.priest, 22); objMarriage.priest = arr[0]; objMarriage.priest2 = arr[1] + "&nbsp;";
                    arr = functions.splitter(objMarriage.witness, 27); objMarriage.witness = arr[0]; objMarriage.witness2 = arr[1] + "&nbsp;";
                    // This runs inside the row loop, so when no row is found the "2" fields are
                    // never set by this method.
                    arr = functions.splitter(objMarriage.remarks, 69); objMarriage.remarks = arr[0]; objMarriage.remarks2 = arr[1] + "&nbsp;"; 
                }

                return objMarriage;
            }
            finally
            {
                if (dr != null && !dr.IsClosed)
                    dr.Close();
                if (cn != null && cn.State != ConnectionState.Closed)
                    cn.Close();
            }
        }

        /// <summary>
        /// Builds the marriage certificate as HTML. It loads the record, turns the stored choice
        /// codes into wording with the unchosen option wrapped in a span of class 'cancelled',
        /// substitutes every #PLACEHOLDER# in the template and writes marriage.html. It returns
        /// "OK" on success, or "TFDE" when the template call returns that value. File errors are
        /// thrown to the caller.
        /// </summary>
        public static string GenerateMarriageReport(int CertificateID)
        {
            // Uses the report variant, so the four split fields and their "2" parts are ready for
            // the numbered placeholders.
            Marriage objMarriage = GetMarriageDetailsForReport(CertificateID);

            // A template result equal to "TFDE" is passed straight back to the caller, and no file
            // is written or deleted.
            string sReportTemplate = functions.GetReportTemplate("marriage.rpt");
            if (sReportTemplate == "TFDE")
                return "TFDE";

            // Plain string concatenation, so Program.ReportPath has to end with a path separator.
            // Every marriage report is written to this same file name.
            string sOutPutHtmlfile = Program.ReportPath + "marriage.html";
            // Choice codes are compared in lower case, so "Chapel" and "CHAPEL" act alike.
            // "chapel" cancels "Church", "noch" cancels the whole phrase, and any other value,
            // empty included, cancels "Chapel". The stored code is then replaced by this HTML
            // fragment on the local object.
            string sReplaceWord = "Church/<span class='cancelled'>Chapel</span> of";
            if (objMarriage.gchurchchapel.ToLower() == "chapel")
                sReplaceWord = "<span class='cancelled'>Church</span>/Chapel of";
            else if(objMarriage.gchurchchapel.ToLower() == "noch")
                sReplaceWord = "<span class='cancelled'>Church/Chapel of</span>";
            objMarriage.gchurchchapel = sReplaceWord;
            sReplaceWord = "";
            // Only "diocese", "archdiocese" and "neither" produce wording. Any other value leaves
            // the empty string set above, so #GARCHORDIOCESE# is replaced with nothing.
            switch(objMarriage.garchordiocese.ToLower()){
                case "diocese":
                    sReplaceWord = "<span class='cancelled'>Archdiocese</span>/Diocese of";
                    break;
                case "archdiocese":
                    sReplaceWord = "Archdiocese/<span class='cancelled'>Diocese</span> of";
                    break;
                case "neither":
                    sReplaceWord = "<span class='cancelled'>Archdiocese/Diocese</span> of";
                    break;
            }
            objMarriage.garchordiocese = sReplaceWord;
            // Only the value "widower" cancels "bachelor"; any other value cancels the "widower
            // of" part.
            sReplaceWord = "bachelor/<span class='cancelled'>widower of</span>";
            if (objMarriage.gbachorwidow.ToLower() == "widower")
                sReplaceWord = "<span class='cancelled'>bachelor</span>/widower of";
            objMarriage.gbachorwidow = sReplaceWord;

            // The bride's church or chapel uses the same three-way rule as the groom's.
            sReplaceWord = "Church/<span class='cancelled'>Chapel</span> of";
            if (objMarriage.bchurchchapel.ToLower() == "chapel")
                sReplaceWord = "<span class='cancelled'>Church</span>/Chapel of";
            else if (objMarriage.bchurchchapel.ToLower() == "noch")
                sReplaceWord = "<span class='cancelled'>Church/Chapel of</span>";
            objMarriage.bchurchchapel = sReplaceWord;
            sReplaceWord = "";
            // Same mapping as the groom's archdiocese field; an unknown value again yields an
            // empty fragment.
            switch (objMarriage.barchordiocese.ToLower())
            {
                case "diocese":
                    sReplaceWord = "<span class='cancelled'>Archdiocese</span>/Diocese of";
                    break;
                case "archdiocese":
                    sReplaceWord = "Archdiocese/<span class='cancelled'>Diocese</span> of";
                    break;
                case "neither":
                    sReplaceWord = "<span class='cancelled'>Archdiocese/Diocese</span> of";
                    break;
            }
            objMarriage.barchordiocese = sReplaceWord;
            // Only the value "widower" cancels "spinster"; anything else cancels the "widower of"
            // part.
            sReplaceWord = "spinster/<span class='cancelled'>widower of</span>";
            if (objMarriage.bspinster.ToLower() == "widower")
                sReplaceWord = "<span class='cancelled'>spinster</span>/widower of";
            objMarriage.bspinster = sReplaceWord;

            // The place of marriage has just two outcomes: "chapel" cancels "Church", and anything
            // else, "noch" included, cancels "Chapel".
            sReplaceWord = "Church/<span class='cancelled'>Chapel</span> of";
            if (objMarriage.marriageinchurchchapel.ToLower() == "chapel")
                sReplaceWord = "<span class='cancelled'>Church</span>/Chapel of";
            objMarriage.marriageinchurchchapel = sReplaceWord;



            // String.Replace swaps every occurrence of each token. The closing "#" keeps tokens
            // such as #GCHURCH# from matching inside #GCHURCHCHAPEL#. Each value is inserted
            // as-is, and a value that happens to contain a later token would be replaced again by
            // a later call.
            sReportTemplate = sReportTemplate.Replace("#GNAME#", objMarriage.gname);
            sReportTemplate = sReportTemplate.Replace("#BNAME#", objMarriage.bname);
            
            // The "1" and "2" tokens take the two parts made by GetMarriageDetailsForReport. Both
            // slots are filled even when the second part is only "&nbsp;".
            sReportTemplate = sReportTemplate.Replace("#GFULLNAME1#", objMarriage.gfullname) ;
            sReportTemplate = sReportTemplate.Replace("#GFULLNAME2#", objMarriage.gfullname2);
            sReportTemplate = sReportTemplate.Replace("#GFATHER#", objMarriage.gfather);
            sReportTemplate = sReportTemplate.Replace("#GMOTHER#", objMarriage.gmother);
            sReportTemplate = sReportTemplate.Replace("#GBIRTHPLACE#", objMarriage.gbirthplace);
            sReportTemplate = sReportTemplate.Replace("#GRESIDENCE#", objMarriage.gresidence);
            sReportTemplate = sReportTemplate.Replace("#GCHURCHCHAPEL#", objMarriage.gchurchchapel);
            sReportTemplate = sReportTemplate.Replace("#GCHURCH#", objMarriage.gchurch);
            sReportTemplate = sReportTemplate.Replace("#GARCHORDIOCESE#", objMarriage.garchordiocese);
            sReportTemplate = sReportTemplate.Replace("#GARCHDIOCESE#", objMarriage.garchdiocese);
            sReportTemplate = sReportTemplate.Replace("#GPROFESSION#", objMarriage.gprofession);
            sReportTemplate = sReportTemplate.Replace("#GBACHORWIDOW#", objMarriage.gbachorwidow);
            // An entity is appended here so this slot holds at least a non-breaking space when the
            // field is empty. The bride's matching field gets the same treatment below.
            sReportTemplate = sReportTemplate.Replace("#GBACHELOR#", objMarriage.gbachelor + "&nbsp;");
           
            sReportTemplate = sReportTemplate.Replace("#BFULLNAME#", objMarriage.bfullname);
            sReportTemplate = sReportTemplate.Replace("#BFATHER#", objMarriage.bfather);
            sReportTemplate = sReportTemplate.Replace("#BMOTHER#", objMarriage.bmother);
            sReportTemplate = sReportTemplate.Replace("#BBIRTHPLACE#", objMarriage.bbirthplace);
            sReportTemplate = sReportTemplate.Replace("#BRESIDENCE#", objMarriage.bresidence);
            sReportTemplate = sReportTemplate.Replace("#BCHURCHCHAPEL#", objMarriage.bchurchchapel);
            sReportTemplate = sReportTemplate.Replace("#BCHURCH#", objMarriage.bchurch);
            sReportTemplate = sReportTemplate.Replace("#BARCHORDIOCESE#", objMarriage.barchordiocese);
            sReportTemplate = sReportTemplate.Replace("#BARCHDIOCESE#", objMarriage.barchdiocese);
            sReportTemplate = sReportTemplate.Replace("#BPROFESSION#", objMarriage.bprofession);
            sReportTemplate = sReportTemplate.Replace("#BSPINSTER#", objMarriage.bspinster);
            sReportTemplate = sReportTemplate.Replace("#BSPINSTERWIDOW#", objMarriage.bspinsterwidow + "&nbsp;");
            
            sReportTemplate = sReportTemplate.Replace("#MARRIAGEDAY#", objMarriage.marriageday);
            sReportTemplate = sReportTemplate.Replace("#MARRIAGEMONTH#", objMarriage.marriagemonth);
            sReportTemplate = sReportTemplate.Replace("#MARRIAGEYEAR#", objMarriage.marriageyear);
            sReportTemplate = sReportTemplate.Replace("#MARRIAGEINCHURCHCHAPEL#", objMarriage.marriageinchurchchapel);
            sReportTemplate = sReportTemplate.Replace("#MARRIAGECHURCH#", objMarriage.marriagechurch);

          
            // Priest, witness and remarks each fill two template lines from the parts split
            // earlier.
            sReportTemplate = sReportTemplate.Replace("#PRIEST1#", objMarriage.priest);
            sReportTemplate = sReportTemplate.Replace("#PRIEST2#", objMarriage.priest2);
            sReportTemplate = sReportTemplate.Replace("#WITNESS1#", objMarriage.witness);
            sReportTemplate = sReportTemplate.Replace("#WITNESS2#", objMarriage.witness2);

            sReportTemplate = sReportTemplate.Replace("#REMARKS1#", objMarriage.remarks);
            sReportTemplate = sReportTemplate.Replace("#REMARKS2#", objMarriage.remarks2);

            // Register year and number are ints, so a missing value shows as "0" on the
            // certificate.
            sReportTemplate = sReportTemplate.Replace("#REGISTERYEAR#", objMarriage.registeryear.ToString());
            sReportTemplate = sReportTemplate.Replace("#REGISTERNO#", objMarriage.registerno.ToString());
            sReportTemplate = sReportTemplate.Replace("#CHURCHOF#", objMarriage.churchof);
            
            // Prints today's date, not the stored rdate. The pattern gives a two-digit day, the
            // current culture's short month name and a four-digit year.
            sReportTemplate = sReportTemplate.Replace("#RDATE#", DateTime.Today.ToString("dd-MMM-yyyy"));


            // Any previous output is removed first, then the whole filled template is written as
            // UTF-8. Each call replaces the last certificate, and exceptions from these file calls
            // reach the caller.
            if (File.Exists(sOutPutHtmlfile))
            {
                File.Delete(sOutPutHtmlfile);
            }
            File.WriteAllText(sOutPutHtmlfile, sReportTemplate, Encoding.UTF8);
            // "OK" tells the caller the HTML file is in place at Program.ReportPath.
            return "OK";
        }
    }
    
}
