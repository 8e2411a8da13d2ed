/*
 * Runs SQL against an Access database file through the ACE OLE DB provider. Each call opens its
 * own connection, runs one statement and closes the connection in a finally block, so no
 * connection is shared between calls and errors still reach the caller. A separate helper runs a
 * SQL Server stored procedure on a connection the caller supplies.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;


namespace ChurchCerts
{
    public abstract class AccessDB
    {
        /// <summary>
        /// dbpath is put in front of the file name with no separator added, so it must end with
        /// one: "D:\Records\" gives D:\Records\ChurchCerts.mdb.
        /// </summary>
        protected static string ConnectionStr(string dbpath)
        {
            String connString = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbpath +"ChurchCerts.mdb";
            return connString;
        }

        protected static DataTable ExecuteSelectQuery(String SQL, string dbpath)
        {
            OleDbConnection Conn = null;
            DataSet DSet = new DataSet();
            try
            {
                Conn = new OleDbConnection(ConnectionStr(dbpath));
                OleDbCommand Comm = new OleDbCommand(SQL, Conn);
                OleDbDataAdapter DAdapt = new OleDbDataAdapter(Comm);
                Conn.Open();
                // Fill reads every row before the finally block closes the connection, so the
                // returned table is still usable afterwards.
                DAdapt.Fill(DSet);
                return DSet.Tables[0];
            }
            finally
            {
                if (Conn != null)
                    Conn.Close();
                Conn = null;
                DSet = null;
            }
        }

        protected static int InsertOrUpdate(String SQL, string dbpath = "")
        {
            OleDbConnection Conn = null;
            try
            {
                Conn = new OleDbConnection(AccessDB.ConnectionStr(dbpath));
                OleDbCommand Comm = new OleDbCommand(SQL, Conn);
                Conn.Open();
                Comm.ExecuteNonQuery();
                // Returns 1 whenever ExecuteNonQuery does not throw, even when no row changed.
                return 1;
            }
            finally
            {
                if (Conn != null)
                    Conn.Close();
                Conn = null;
            }
        }

        /// <summary>
        /// Conn must already be open, and the returned reader holds it until the caller closes the
        /// reader.
        /// </summary>
        protected static SqlDataReader ExecuteReaderFromStoredProc(string ProcName, SqlParameter[] ProcParams, SqlConnection Conn)
        {
            SqlCommand SqlComm = new SqlCommand(ProcName, Conn);
            for (int i = 0; i < ProcParams.Length; i++)
            {
                SqlComm.Parameters.Add(ProcParams[i]);
            }

            SqlComm.CommandType = CommandType.StoredProcedure;
            SqlDataReader SqldataReader = SqlComm.ExecuteReader();
            return SqldataReader;
        }
    }
}
