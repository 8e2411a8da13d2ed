/*
 * Reads and writes baptism records in the cms_baptism table and renders one record into an HTML
 * certificate file. Select queries are built as strings, run through ExecuteSelectQuery, and
 * mapped row by row into BaptismLimited or ClsBaptism objects. Inserts, updates and flag changes
 * run as OleDb commands with positional parameters, each on a connection opened for that call.
 * Records are never removed: deletion sets isdeleted, and the search, the duplicate register check
 * and the alert count filter on isdeleted=0, while the by-ID reads do not. A record's alert is a
 * non-empty AlertMsg, which the errored-records search and the alert count select and
 * DeleteBaptismAlert clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Globalization;

namespace ChurchCerts
{
    /// <summary>
    /// Static data-access helpers for baptism records; ExecuteSelectQuery and ConnectionStr used
    /// below are inherited through DB.
    /// </summary>
    public class FnBaptism : DB
    {
        //this function will search the baptism certificates
        public static List<BaptismLimited> SearchBapCertificates(string BapName, bool checkDOB, DateTime FDOB, DateTime TDOB, string Ryear,int NumberOfrecords = -1,bool SearchOnlyErroredOnes=false)
        {
            SqlDataReader sqldataReader = null;
            SqlConnection sqlconnection = null;
            try
            {
                // Builds an Access-style SQL string and returns one BaptismLimited per matching
                // row, highest ID first. When SearchOnlyErroredOnes is true, the name, date, year
                // and row-limit arguments are all ignored, and only live rows with a non-empty
                // AlertMsg come back. Otherwise each supplied filter is ANDed onto isdeleted=0.
                // BapName and Ryear must not be null, because Trim and Length are called on them
                // before any other check.
                String strquery = "";
                List<BaptismLimited> lstCertificateList = new List<BaptismLimited>();
                // Format(BornOn,'dd/mmm/yyyy') turns the date into text inside the database.
                // RegisterYear & '-' & RegisterNo joins the two numbers, so a year of 2019 with
                // number 45 comes back as 2019-45 in RegisterYearnNo.
                if (SearchOnlyErroredOnes)
                    strquery = "Select ID, BaptismalName, Format (BornOn, 'dd/mmm/yyyy') as BornOn , FathersName,MothersName, RegisterYear &'-'& RegisterNo as RegisterYearnNo,ConsiderDOB from cms_baptism where isdeleted=0 and len(AlertMsg)>0 order by ID desc";
                else
                {
                    // -1, the default, means no limit; any other value becomes a TOP clause, so 50
                    // gives "Select top 50 " followed by the column list.
                    if (NumberOfrecords == -1)
                        strquery = "Select ";
                    else
                        strquery = "Select top " + NumberOfrecords.ToString() + " ";
                    // The WHERE clause always starts with isdeleted=0, so each optional filter
                    // below can simply append " and ...".
                    strquery += " ID, BaptismalName,  Format (BornOn, 'dd/mmm/yyyy') as BornOn ,FathersName,MothersName, RegisterYear &'-'& RegisterNo as RegisterYearnNo,ConsiderDOB from cms_baptism  where isdeleted=0 ";

                    // A blank or all-space name adds no filter; otherwise the name may match
                    // anywhere inside baptismalname.
                    if (BapName.Trim() != "")
                    {
                        // Single quotes are doubled so the name stays inside the string literal,
                        // e.g. ab'c becomes '%ab''c%'.
                        strquery = strquery + " and baptismalname like '%" + BapName.Replace("'", "''") + "%'";
                    }
                    // When checkDOB is false, FDOB and TDOB are not used at all.
                    if (checkDOB)
                    {
                        // Both bounds are inclusive and written as #MM/dd/yyyy# date literals with
                        // the invariant culture. So 5 March 2010 always becomes #03/05/2010#,
                        // whatever the machine's regional settings, and any time of day in FDOB or
                        // TDOB is dropped.
                        strquery = strquery + " and (bornon >= #" + FDOB.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# and bornon<=#" + TDOB.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#)";
                    }
                    int RyearValue;
                    // The year filter applies only when Ryear parses as an integer after trimming:
                    // " 2019 " filters on 2019, while text such as "abc" adds no filter. The
                    // parsed integer, not the raw text, is what goes into the SQL.
                    if (Ryear.Length > 0 && int.TryParse(Ryear.Trim(), out RyearValue))
                    {
                        strquery = strquery + " and RegisterYear = " + RyearValue + "";
                    }
                    // Descending ID order puts the newest rows first, and these are the rows a TOP
                    // limit keeps.
                    strquery += " Order by ID desc";
                }
                DataTable dtb = ExecuteSelectQuery(strquery);
                foreach (DataRow row in dtb.Rows)
                {
                    BaptismLimited objc = new BaptismLimited();
                    // Each DBNull column falls back to 0, false or an empty string, so list items
                    // never carry database nulls.
                    objc.ID = (row["ID"] == DBNull.Value) ? 0 : Convert.ToInt32(row["ID"]);
                    objc.BaptismalName = (row["BaptismalName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BaptismalName"]);
                    objc.ConsiderDOB = (row["ConsiderDOB"] == DBNull.Value) ? false : Convert.ToBoolean(row["ConsiderDOB"]);
                    // When ConsiderDOB is false, the fixed text replaces the date even if BornOn
                    // holds a value.
                    if (!objc.ConsiderDOB)
                        objc.BornOnStr = "DOB not Available";
                    else
                        objc.BornOnStr = (row["BornOn"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BornOn"]);
                    objc.FathersName = (row["FathersName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["FathersName"]);
                    objc.MothersName = (row["MothersName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["MothersName"]);
                    objc.RegisterYearnNo = (row["RegisterYearnNo"] == DBNull.Value) ? string.Empty : Convert.ToString(row["RegisterYearnNo"]);
                    
                    lstCertificateList.Add(objc);
                }
                // No matching rows gives an empty list rather than null.
                return lstCertificateList;
            }
            finally
            {
                if ((sqldataReader != null) && !sqldataReader.IsClosed)
                    sqldataReader.Close();
                if ((sqlconnection != null) && (sqlconnection.State != ConnectionState.Closed))
                    sqlconnection.Close();
            }
        }

        //this function will save the baptism details in the database and return that ID also
        public static Int32 SaveBaptismDetails(ClsBaptism ObjBap)
        {
            // Saves one record and returns its ID. An ID of 0 means a new record to insert; any
            // other ID updates the row with that id. The insert writes Dated and isdeleted, but
            // the update leaves both stored columns as they were, so an edit cannot change the
            // certificate date or clear a deletion.
            String strSql = "";
            if (ObjBap.ID == 0)
            {
                strSql = "insert into `cms_baptism` " +
                        "(`NameOfPerson`,`Bday`,`BMonth`,`Byear`,  `BaptisedIn`,`ChurchName`, `Gender`, `BaptismalName`, `BornIn`, `BornOn`, `FathersName`, `MothersName`,  `ResidentsOf`, `ParentalGrandFather`, `ParentalGrandMother`,  `MaternalGrandFather`, `MaternalGrandMother`, `GodFather`,  `GodMother`, `Minister`, `Remarks`, `RegisterYear`,  `RegisterNo`, `ChurchOf`, `Dated`, `lastmodifieddate`,`isdeleted`,ConsiderDOB) " +
                    "values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)"; 
            }
            else
            {
                // The update sets 26 columns and ends with id=?, so the ID parameter has to be
                // bound last.
                strSql = "update cms_baptism set NameOfPerson=?,  Bday=?, BMonth=?, Byear=?,  BaptisedIn=?,ChurchName=?, Gender=?, BaptismalName=?, BornIn=?, BornOn=?, FathersName=?, MothersName=?,  ResidentsOf=?, ParentalGrandFather=?, ParentalGrandMother=?,  MaternalGrandFather=?, MaternalGrandMother=?, GodFather=?,  GodMother=?, Minister=?, Remarks=?, RegisterYear=?,  RegisterNo=?, ChurchOf=?,  lastmodifieddate=?, ConsiderDOB=? where id=? ";
                
            }
            // @@Identity returns the last identity value generated on the current connection, so
            // it must run on the same open connection right after the insert.
            String strIdentSql = "Select @@Identity";
            Int32 NewBapID;

            using (OleDbConnection myConnection = new OleDbConnection(ConnectionStr))
            {
                using (OleDbCommand myCommand = new OleDbCommand(strSql, myConnection))
                {
                    try
                    {
                        // OleDb fills ? placeholders by position and ignores parameter names. The
                        // order of these AddWithValue calls must therefore follow the column order
                        // in the insert text exactly; the names are only labels.
                        if (ObjBap.ID == 0)
                        {
                            myCommand.Parameters.AddWithValue("@NameOfPerson", ObjBap.NameOfPerson);
                            myCommand.Parameters.AddWithValue("@Bday", ObjBap.Bday);
                            myCommand.Parameters.AddWithValue("@BMonth", ObjBap.BMonth);
                            myCommand.Parameters.AddWithValue("@Byear", ObjBap.Byear);
                            myCommand.Parameters.AddWithValue("@BaptisedIn", ObjBap.BaptisedIn);
                            myCommand.Parameters.AddWithValue("@ChurchName", ObjBap.ChurchName);
                            myCommand.Parameters.AddWithValue("@Gender", ObjBap.Gender);
                            myCommand.Parameters.AddWithValue("@BaptismalName", ObjBap.BaptismalName);
                            myCommand.Parameters.AddWithValue("@BornIn", ObjBap.BornIn);
                            // Passing the date through ToShortDateString and back drops the time
                            // of day, so only the calendar date is stored; both steps use the
                            // current culture.
                            myCommand.Parameters.AddWithValue("@BornOn", Convert.ToDateTime(ObjBap.BornOn.ToShortDateString()));
                            myCommand.Parameters.AddWithValue("@FathersName", ObjBap.FathersName);
                            myCommand.Parameters.AddWithValue("@MothersName", ObjBap.MothersName);
                            myCommand.Parameters.AddWithValue("@ResidentsOf", ObjBap.ResidentsOf);
                            myCommand.Parameters.AddWithValue("@ParentalGrandFather", ObjBap.ParentalGrandFather);
                            myCommand.Parameters.AddWithValue("@ParentalGrandMother", ObjBap.ParentalGrandMother);
                            myCommand.Parameters.AddWithValue("@MaternalGrandFather", ObjBap.MaternalGrandFather);
                            myCommand.Parameters.AddWithValue("@MaternalGrandMother", ObjBap.MaternalGrandMother);
                            myCommand.Parameters.AddWithValue("@GodFather", ObjBap.GodFather);
                            myCommand.Parameters.AddWithValue("@GodMother", ObjBap.GodMother);
                            myCommand.Parameters.AddWithValue("@Minister", ObjBap.Minister);
                            myCommand.Parameters.AddWithValue("@Remarks", ObjBap.Remarks);
                            myCommand.Parameters.AddWithValue("@RegisterYear", ObjBap.RegisterYear);
                            myCommand.Parameters.AddWithValue("@RegisterNo", ObjBap.RegisterNo);
                            myCommand.Parameters.AddWithValue("@ChurchOf", ObjBap.ChurchOf);
                            myCommand.Parameters.AddWithValue("@Dated", Convert.ToDateTime(ObjBap.Dated.ToShortDateString()));
                            // lastmodifieddate is round-tripped through its default string form,
                            // which keeps the time to the second but loses fractions of a second.
                            myCommand.Parameters.AddWithValue("@lastmodifieddate", Convert.ToDateTime(ObjBap.lastmodifieddate.ToString()));
                            myCommand.Parameters.AddWithValue("@isdeleted", ObjBap.isdeleted);
                            myCommand.Parameters.AddWithValue("@ConsiderDOB", ObjBap.ConsiderDOB);
                        }
                        else
                        {
                            // Same binding rule, following the update text: Dated and isdeleted
                            // are not bound here, and ID comes last to fill the where clause.
                            myCommand.Parameters.AddWithValue("@NameOfPerson", ObjBap.NameOfPerson);
                            myCommand.Parameters.AddWithValue("@Bday", ObjBap.Bday);
                            myCommand.Parameters.AddWithValue("@BMonth", ObjBap.BMonth);
                            myCommand.Parameters.AddWithValue("@Byear", ObjBap.Byear);
                            myCommand.Parameters.AddWithValue("@BaptisedIn", ObjBap.BaptisedIn);
                            myCommand.Parameters.AddWithValue("@ChurchName", ObjBap.ChurchName);
                            myCommand.Parameters.AddWithValue("@Gender", ObjBap.Gender);
                            myCommand.Parameters.AddWithValue("@BaptismalName", ObjBap.BaptismalName);
                            myCommand.Parameters.AddWithValue("@BornIn", ObjBap.BornIn);
                            myCommand.Parameters.AddWithValue("@BornOn", Convert.ToDateTime(ObjBap.BornOn.ToShortDateString()));
                            myCommand.Parameters.AddWithValue("@FathersName", ObjBap.FathersName);
                            myCommand.Parameters.AddWithValue("@MothersName", ObjBap.MothersName);
                            myCommand.Parameters.AddWithValue("@ResidentsOf", ObjBap.ResidentsOf);
                            myCommand.Parameters.AddWithValue("@ParentalGrandFather", ObjBap.ParentalGrandFather);
                            myCommand.Parameters.AddWithValue("@ParentalGrandMother", ObjBap.ParentalGrandMother);
                            myCommand.Parameters.AddWithValue("@MaternalGrandFather", ObjBap.MaternalGrandFather);
                            myCommand.Parameters.AddWithValue("@MaternalGrandMother", ObjBap.MaternalGrandMother);
                            myCommand.Parameters.AddWithValue("@GodFather", ObjBap.GodFather);
                            myCommand.Parameters.AddWithValue("@GodMother", ObjBap.GodMother);
                            myCommand.Parameters.AddWithValue("@Minister", ObjBap.Minister);
                            myCommand.Parameters.AddWithValue("@Remarks", ObjBap.Remarks);
                            myCommand.Parameters.AddWithValue("@RegisterYear", ObjBap.RegisterYear);
                            myCommand.Parameters.AddWithValue("@RegisterNo", ObjBap.RegisterNo);
                            myCommand.Parameters.AddWithValue("@ChurchOf", ObjBap.ChurchOf);                            
                            myCommand.Parameters.AddWithValue("@lastmodifieddate", Convert.ToDateTime(ObjBap.lastmodifieddate.ToString()));
                            myCommand.Parameters.AddWithValue("@ConsiderDOB", ObjBap.ConsiderDOB);
                            myCommand.Parameters.AddWithValue("@ID", ObjBap.ID);
                        }
                        // The connection opens only after every parameter is bound, and this one
                        // connection serves both the save and the identity lookup.
                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                        if (ObjBap.ID == 0)
                        {
                            // Reusing the same command keeps the identity query on the connection
                            // that just ran the insert.
                            myCommand.CommandText = strIdentSql;
                            // The cast unboxes the scalar directly, so the identity value must
                            // come back as a 32-bit integer or the cast throws.
                            NewBapID = (int)myCommand.ExecuteScalar();
                        }
                        else
                        {
                            // For an update, the caller's ID is returned as given, whether or not
                            // a row with that id was changed.
                            NewBapID = ObjBap.ID;
                        }                        
                        return NewBapID;
                    }
                    finally
                    {
                        // Closes the connection whether the command succeeded or threw; any
                        // exception still propagates to the caller.
                        if (myConnection != null && myConnection.State != ConnectionState.Closed)
                            myConnection.Close();
                    }
                }
            }
        }

        
        //this function will delete the baptism details in the database 
        public static void DeleteBaptismRecord(Int32 BaptismID)
        {
            // Soft delete: the row stays in the table with isdeleted=1. That hides it from the
            // search, the duplicate register check and the alert count, but GetBaptismDetails can
            // still load it by ID. An id with no row simply updates nothing.
            String strSql = "update cms_baptism set isdeleted=1 where id=? ";
            using (OleDbConnection myConnection = new OleDbConnection(ConnectionStr))
            {
                using (OleDbCommand myCommand = new OleDbCommand(strSql, myConnection))
                {
                    try
                    {
                        // The single ? in the update is filled by position from this parameter.
                        myCommand.Parameters.AddWithValue("@ID", BaptismID);                        
                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        if (myConnection != null && myConnection.State != ConnectionState.Closed)
                            myConnection.Close();
                    }
                }
            }
        }

        //This function will check if register no exists already for the baptism year
        public static string CheckDuplicateRegNo(int RegYear, int RegNo,int CID)
        {
            // Looks for another live record with the same register year and number, and returns
            // its baptismal name or an empty string. An empty result therefore means the pair is
            // free, though a match whose name is null also yields an empty string. CID is excluded
            // so a record being edited never conflicts with itself. For year 2019, number 45 and
            // CID 7, the condition reads RegisterYear=2019 and RegisterNo=45 and isdeleted=0 and
            // ID<>7.
            SqlDataReader sqldataReader = null;
            SqlConnection sqlconnection = null;
            try
            {
                //get the details of the require baptism id
                String strquery = "select baptismalname " +
                                    "  from cms_baptism where RegisterYear=" + RegYear + " and  RegisterNo=" + RegNo +
                                    " and isdeleted=0 and ID<>" + CID;
                DataTable dtb = ExecuteSelectQuery(strquery);
                string bName = "";
                // If several rows match, each pass overwrites bName, so the name from the last row
                // is returned.
                foreach (DataRow row in dtb.Rows)
                {
                     bName = (row["baptismalname"] == DBNull.Value) ? "" : Convert.ToString(row["baptismalname"]);
                }
                return bName;
            }
            finally
            {
                if ((sqldataReader != null) && !sqldataReader.IsClosed)
                    sqldataReader.Close();
                if ((sqlconnection != null) && (sqlconnection.State != ConnectionState.Closed))
                    sqlconnection.Close();
            }
        }

        //this function will get the baptism details as on date
        public static ClsBaptism GetBaptismDetails(Int32 ID)
        {
            SqlDataReader sqldataReader = null;
            SqlConnection sqlconnection = null;
            try
            {
                // The result starts as a new ClsBaptism, so when no row has this ID the caller
                // gets that default object back rather than null.
                ClsBaptism objc = new ClsBaptism();
                //get the details of the require baptism id
                String strquery = "select ID,NameOfPerson,Bday,BMonth,Byear,BaptisedIn,ChurchName,Gender,BaptismalName,BornIn,BornOn,FathersName,MothersName,ResidentsOf,ParentalGrandFather,ParentalGrandMother,MaternalGrandFather,MaternalGrandMother,GodFather,GodMother,Minister,Remarks,RegisterYear,RegisterNo,ChurchOf,Dated,isdeleted,lastmodifieddate,ConsiderDOB,AlertMsg " +
                                    "from cms_baptism where ID=" + ID;
                // There is no isdeleted filter here, so soft-deleted records load too, with
                // isdeleted set to true.
                DataTable dtb = ExecuteSelectQuery(strquery);
                // Each pass overwrites the same object, so if several rows came back the last one
                // would win.
                foreach (DataRow row in dtb.Rows)
                {
                    objc.ID = (row["ID"] == DBNull.Value) ? 0 : Convert.ToInt32(row["ID"]);
                    objc.NameOfPerson = (row["NameOfPerson"] == DBNull.Value) ? string.Empty : Convert.ToString(row["NameOfPerson"]);
                    objc.Bday = (row["Bday"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Bday"]);
                    objc.BMonth = (row["BMonth"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BMonth"]);
                    objc.Byear = (row["Byear"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Byear"]);
                    objc.BaptisedIn = (row["BaptisedIn"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BaptisedIn"]);
                    objc.ChurchName = (row["ChurchName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ChurchName"]);
                    objc.Gender = (row["Gender"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Gender"]);
                    objc.BaptismalName = (row["BaptismalName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BaptismalName"]);
                    objc.BornIn = (row["BornIn"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BornIn"]);
                    // A null BornOn falls back to today at midnight. The search and the report in
                    // this file show the date only when ConsiderDOB is true.
                    objc.BornOn = (row["BornOn"] == DBNull.Value) ? System.DateTime.Today : Convert.ToDateTime(row["BornOn"]);
                    objc.FathersName = (row["FathersName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["FathersName"]);
                    objc.MothersName = (row["MothersName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["MothersName"]);
                    objc.ResidentsOf = (row["ResidentsOf"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ResidentsOf"]);
                    objc.ParentalGrandFather = (row["ParentalGrandFather"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ParentalGrandFather"]);
                    objc.ParentalGrandMother = (row["ParentalGrandMother"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ParentalGrandMother"]);
                    objc.MaternalGrandFather = (row["MaternalGrandFather"] == DBNull.Value) ? string.Empty : Convert.ToString(row["MaternalGrandFather"]);
                    objc.MaternalGrandMother = (row["MaternalGrandMother"] == DBNull.Value) ? string.Empty : Convert.ToString(row["MaternalGrandMother"]);
                    objc.GodFather = (row["GodFather"] == DBNull.Value) ? string.Empty : Convert.ToString(row["GodFather"]);
                    objc.GodMother = (row["GodMother"] == DBNull.Value) ? string.Empty : Convert.ToString(row["GodMother"]);
                    objc.Minister = (row["Minister"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Minister"]);
                    objc.Remarks = (row["Remarks"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Remarks"]);                    
                    objc.RegisterYear = (row["RegisterYear"] == DBNull.Value) ? 0 : Convert.ToInt32(row["RegisterYear"]);
                    objc.RegisterNo = (row["RegisterNo"] == DBNull.Value) ? 0 : Convert.ToInt32(row["RegisterNo"]);
                    objc.ChurchOf = (row["ChurchOf"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ChurchOf"]);
                    // Null Dated and lastmodifieddate fall back to the current date and time, not
                    // midnight as BornOn does.
                    objc.Dated = (row["Dated"] == DBNull.Value) ? System.DateTime.Now : Convert.ToDateTime(row["Dated"]);
                    objc.isdeleted = (row["isdeleted"] == DBNull.Value) ? false : Convert.ToBoolean(row["isdeleted"]);
                    objc.lastmodifieddate = (row["lastmodifieddate"] == DBNull.Value) ? System.DateTime.Now : Convert.ToDateTime(row["lastmodifieddate"]);
                    objc.ConsiderDOB = (row["ConsiderDOB"] == DBNull.Value) ? false : Convert.ToBoolean(row["ConsiderDOB"]);
                    // AlertMsg is loaded only by this method; the report variant below does not
                    // read it.
                    objc.AlertMsg = (row["AlertMsg"] == DBNull.Value) ? "" : Convert.ToString(row["AlertMsg"]);

                }
                return objc;
            }
            finally
            {
                if ((sqldataReader != null) && !sqldataReader.IsClosed)
                    sqldataReader.Close();
                if ((sqlconnection != null) && (sqlconnection.State != ConnectionState.Closed))
                    sqlconnection.Close();
            }
        }

        //this function will get the baptism details as on date
        public static ClsBaptism GetBaptismDetailsForReport(Int32 ID)
        {
            SqlDataReader sqldataReader = null;
            SqlConnection sqlconnection = null;
            try
            {
                // Loads the same columns as GetBaptismDetails except AlertMsg. The year, baptismal
                // name and remarks are each split into two fields for the certificate template.
                ClsBaptism objc = new ClsBaptism();
                //get the details of the require baptism id
                String strquery = "select ID,NameOfPerson,Bday,BMonth,Byear,BaptisedIn,ChurchName,Gender,BaptismalName,BornIn,BornOn,FathersName,MothersName,ResidentsOf,ParentalGrandFather,ParentalGrandMother,MaternalGrandFather,MaternalGrandMother,GodFather,GodMother,Minister,Remarks,RegisterYear,RegisterNo,ChurchOf,Dated,isdeleted,lastmodifieddate,ConsiderDOB " +
                                    "from cms_baptism where ID=" + ID;
                DataTable dtb = ExecuteSelectQuery(strquery);
                foreach (DataRow row in dtb.Rows)
                {
                    objc.ID = (row["ID"] == DBNull.Value) ? 0 : Convert.ToInt32(row["ID"]);
                    objc.NameOfPerson = (row["NameOfPerson"] == DBNull.Value) ? string.Empty : Convert.ToString(row["NameOfPerson"]);
                    objc.Bday = (row["Bday"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Bday"]);
                    objc.BMonth = (row["BMonth"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BMonth"]);
                    String SByear = (row["Byear"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Byear"]);
                    // functions.splitter is given a number per field: 23 here, 68 for the name and
                    // 65 for the remarks. The first element fills the main field and the second
                    // its companion field, so splitter must return at least two elements, even for
                    // an empty string.
                    String[] TempStr = functions.splitter(SByear, 23);
                    objc.Byear = TempStr[0];
                    // The companion field always gets " &nbsp;" appended, so it holds text in the
                    // HTML even when the second element is empty.
                    objc.Byear2 = TempStr[1] + " &nbsp;";
                    objc.BaptisedIn = (row["BaptisedIn"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BaptisedIn"]);
                    objc.ChurchName = (row["ChurchName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ChurchName"]);
                    objc.Gender = (row["Gender"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Gender"]);
                    String SBaptismalName = (row["BaptismalName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BaptismalName"]);
                    String[] TempStr2 = functions.splitter(SBaptismalName, 68);
                    objc.BaptismalName = TempStr2[0];
                    objc.BaptismalName2 = TempStr2[1] + " &nbsp;";
                    
                    objc.BornIn = (row["BornIn"] == DBNull.Value) ? string.Empty : Convert.ToString(row["BornIn"]);
                    // Unlike GetBaptismDetails, a null BornOn falls back to the current date and
                    // time here; GenerateBaptismReport prints it only when ConsiderDOB is true.
                    objc.BornOn = (row["BornOn"] == DBNull.Value) ? System.DateTime.Now : Convert.ToDateTime(row["BornOn"]);
                    objc.FathersName = (row["FathersName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["FathersName"]);
                    objc.MothersName = (row["MothersName"] == DBNull.Value) ? string.Empty : Convert.ToString(row["MothersName"]);
                    objc.ResidentsOf = (row["ResidentsOf"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ResidentsOf"]);
                    objc.ParentalGrandFather = (row["ParentalGrandFather"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ParentalGrandFather"]);
                    objc.ParentalGrandMother = (row["ParentalGrandMother"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ParentalGrandMother"]);
                    objc.MaternalGrandFather = (row["MaternalGrandFather"] == DBNull.Value) ? string.Empty : Convert.ToString(row["MaternalGrandFather"]);
                    objc.MaternalGrandMother = (row["MaternalGrandMother"] == DBNull.Value) ? string.Empty : Convert.ToString(row["MaternalGrandMother"]);
                    objc.GodFather = (row["GodFather"] == DBNull.Value) ? string.Empty : Convert.ToString(row["GodFather"]);
                    objc.GodMother = (row["GodMother"] == DBNull.Value) ? string.Empty : Convert.ToString(row["GodMother"]);
                    objc.Minister = (row["Minister"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Minister"]);
                    String SRemarks = (row["Remarks"] == DBNull.Value) ? string.Empty : Convert.ToString(row["Remarks"]);
                    String[] TempStr3 = functions.splitter(SRemarks, 65);
                    objc.Remarks = TempStr3[0];
                    objc.Remarks1 = TempStr3[1] + " &nbsp;";

                    objc.RegisterYear = (row["RegisterYear"] == DBNull.Value) ? 0 : Convert.ToInt32(row["RegisterYear"]);
                    objc.RegisterNo = (row["RegisterNo"] == DBNull.Value) ? 0 : Convert.ToInt32(row["RegisterNo"]);
                    objc.ChurchOf = (row["ChurchOf"] == DBNull.Value) ? string.Empty : Convert.ToString(row["ChurchOf"]);
                    objc.Dated = (row["Dated"] == DBNull.Value) ? System.DateTime.Now : Convert.ToDateTime(row["Dated"]);
                    objc.isdeleted = (row["isdeleted"] == DBNull.Value) ? false : Convert.ToBoolean(row["isdeleted"]);
                    objc.lastmodifieddate = (row["lastmodifieddate"] == DBNull.Value) ? System.DateTime.Now : Convert.ToDateTime(row["lastmodifieddate"]);
                    objc.ConsiderDOB = (row["ConsiderDOB"] == DBNull.Value) ? false : Convert.ToBoolean(row["ConsiderDOB"]);
                }
                return objc;
            }
            finally
            {
                if ((sqldataReader != null) && !sqldataReader.IsClosed)
                    sqldataReader.Close();
                if ((sqlconnection != null) && (sqlconnection.State != ConnectionState.Closed))
                    sqlconnection.Close();
            }
        }        

        //this function will generate the report depending on the data and return the file name
        public static String GenerateBaptismReport(Int32 CertificateID)
        {            
            // Builds the certificate for one record, writes it to the fixed file baptism.html and
            // returns "OK". Each call replaces the previous file, so only the latest certificate
            // is on disk. The database read happens before the template check, so it runs even
            // when the template call returns TFDE.
            ClsBaptism objBaptism = GetBaptismDetailsForReport(CertificateID);
            String strHTMLTablePage = functions.GetReportTemplate("baptism.rpt");
            // When GetReportTemplate returns exactly TFDE, that string is handed back to the
            // caller and no file is written.
            if (strHTMLTablePage == "TFDE")
            {
                return "TFDE";
            }
            
            //write the generated file to the Path..return this file name
            String strPath = Program.ReportPath + "baptism.html";
            // Each Replace substitutes every occurrence of its token. No token is a substring of
            // another, so #Byear# never touches #Byear2# and #Remarks# never touches #Remarks1#.
            strHTMLTablePage = strHTMLTablePage.Replace("#NameOfPerson#", objBaptism.NameOfPerson);
            strHTMLTablePage = strHTMLTablePage.Replace("#Bday#", objBaptism.Bday);
            strHTMLTablePage = strHTMLTablePage.Replace("#BMonth#", objBaptism.BMonth);
            strHTMLTablePage = strHTMLTablePage.Replace("#Byear#", objBaptism.Byear);
            strHTMLTablePage = strHTMLTablePage.Replace("#Byear2#", objBaptism.Byear2);
            strHTMLTablePage = strHTMLTablePage.Replace("#BaptisedIn#", objBaptism.BaptisedIn);
            strHTMLTablePage = strHTMLTablePage.Replace("#ChurchName#", objBaptism.ChurchName);
            strHTMLTablePage = strHTMLTablePage.Replace("#Gender#", objBaptism.Gender);
            strHTMLTablePage = strHTMLTablePage.Replace("#BaptismalName#", objBaptism.BaptismalName);
            strHTMLTablePage = strHTMLTablePage.Replace("#BaptismalName2#", objBaptism.BaptismalName2);
            strHTMLTablePage = strHTMLTablePage.Replace("#BornIn#", objBaptism.BornIn);
            // With ConsiderDOB false, the birth date prints as ---- instead of the stored value;
            // otherwise it is formatted like 05-Mar-2010, using the current culture's month names.
            if (objBaptism.ConsiderDOB)
                strHTMLTablePage = strHTMLTablePage.Replace("#BornOn#", objBaptism.BornOn.ToString("dd-MMM-yyyy"));
            else
                strHTMLTablePage = strHTMLTablePage.Replace("#BornOn#", "----");
            strHTMLTablePage = strHTMLTablePage.Replace("#FathersName#", objBaptism.FathersName);
            strHTMLTablePage = strHTMLTablePage.Replace("#MothersName#", objBaptism.MothersName);
            strHTMLTablePage = strHTMLTablePage.Replace("#ResidentsOf#", objBaptism.ResidentsOf);
            strHTMLTablePage = strHTMLTablePage.Replace("#ParentalGrandFather#", objBaptism.ParentalGrandFather);
            strHTMLTablePage = strHTMLTablePage.Replace("#ParentalGrandMother#", objBaptism.ParentalGrandMother);
            strHTMLTablePage = strHTMLTablePage.Replace("#MaternalGrandFather#", objBaptism.MaternalGrandFather);
            strHTMLTablePage = strHTMLTablePage.Replace("#MaternalGrandMother#", objBaptism.MaternalGrandMother);
            strHTMLTablePage = strHTMLTablePage.Replace("#GodFather#", objBaptism.GodFather);
            strHTMLTablePage = strHTMLTablePage.Replace("#GodMother#", objBaptism.GodMother);
            strHTMLTablePage = strHTMLTablePage.Replace("#Minister#", objBaptism.Minister);
            strHTMLTablePage = strHTMLTablePage.Replace("#Remarks#", objBaptism.Remarks);
            strHTMLTablePage = strHTMLTablePage.Replace("#Remarks1#", objBaptism.Remarks1);
            strHTMLTablePage = strHTMLTablePage.Replace("#RegisterYear#", Convert.ToString(objBaptism.RegisterYear));
            strHTMLTablePage = strHTMLTablePage.Replace("#RegisterNo#", Convert.ToString(objBaptism.RegisterNo));
            strHTMLTablePage = strHTMLTablePage.Replace("#ChurchOf#", objBaptism.ChurchOf);
            // #Dated# gets today's date at generation time, not the record's stored Dated value.
            strHTMLTablePage = strHTMLTablePage.Replace("#Dated#", System.DateTime.Today.ToString("dd-MMM-yyyy"));
            // Gender is compared trimmed and lower-cased, so "Male " or "MALE" takes the first
            // branch, which wraps the word daughter in the cmark and coffsetMark spans. Any other
            // value, including an empty one, wraps son instead.
            if (objBaptism.Gender.ToLower().Trim() == "male")
                strHTMLTablePage = strHTMLTablePage.Replace("#SONORDAUGHTER#", "son / <span class='cmark'><span class='coffsetMark'>daughter</span></span>");
            else
                strHTMLTablePage = strHTMLTablePage.Replace("#SONORDAUGHTER#", "<span class='cmark'><span class='coffsetMark'>son</span></span>&nbsp;/&nbsp;daughter");
            // Same pattern for the place: only a BaptisedIn of church (any case, trimmed) wraps
            // Chapel in the spans, and every other value wraps Church.
            if (objBaptism.BaptisedIn.ToLower().Trim() == "church")
                strHTMLTablePage = strHTMLTablePage.Replace("#CHURCHORCHAPEL#", "in the Church / <span class='cmark'><span class='coffsetMark'>Chapel</span></span> of");
            else
                strHTMLTablePage = strHTMLTablePage.Replace("#CHURCHORCHAPEL#", "in the <span class='cmark'><span class='coffsetMark'>Church</span></span> / Chapel of");
                                    
            // Program.ReportPath is joined to the file name by plain concatenation, so it must end
            // with a path separator. Any existing file is removed, then the page is written as
            // UTF-8; WriteAllText throws if that folder does not exist.
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }
            File.WriteAllText(strPath, strHTMLTablePage, System.Text.Encoding.UTF8);
            return "OK";
            
        }

        //this function will delete the baptism alert in the database 
        public static void DeleteBaptismAlert(Int32 BaptismID)
        {
            // Clears the alert by setting AlertMsg to an empty string. Because the errored search
            // and the alert count both test len(AlertMsg)>0, the record drops out of both, while
            // the rest of the row, including isdeleted, is left as it was.
            String strSql = "update cms_baptism set AlertMsg='' where id=? ";
            using (OleDbConnection myConnection = new OleDbConnection(ConnectionStr))
            {
                using (OleDbCommand myCommand = new OleDbCommand(strSql, myConnection))
                {
                    try
                    {
                        // The single ? is filled by position from this ID.
                        myCommand.Parameters.AddWithValue("@ID", BaptismID);
                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        if (myConnection != null && myConnection.State != ConnectionState.Closed)
                            myConnection.Close();
                    }
                }
            }
        }

        //this function will return number of records with alert messages
        public static int GetCountOfRecordsWithAlerts()
        {
            SqlDataReader sqldataReader = null;
            SqlConnection sqlconnection = null;
            try
            {
                // Uses the same filter as the errored-records search, so the count matches the
                // number of rows SearchBapCertificates returns with SearchOnlyErroredOnes set.
                String strquery = "select count(*) as RecCount from  cms_baptism where isdeleted=0 and len(AlertMsg)>0";
                int RecCount = 0;
                DataTable dtb = ExecuteSelectQuery(strquery);
                // COUNT(*) yields one row, which this loop reads; no rows or a null count leaves
                // the result at 0.
                foreach (DataRow row in dtb.Rows)
                {
                    RecCount = (row["RecCount"] == DBNull.Value) ? 0 : Convert.ToInt32(row["RecCount"]);
                }
                return RecCount;
            }
            finally
            {
                if ((sqldataReader != null) && !sqldataReader.IsClosed)
                    sqldataReader.Close();
                if ((sqlconnection != null) && (sqlconnection.State != ConnectionState.Closed))
                    sqlconnection.Close();
            }
        }
    }
}
