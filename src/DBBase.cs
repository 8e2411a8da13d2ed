/*
 * Gives derived data classes static helpers that run SQL against the Access file ChurchCerts.mdb
 * in Program.apppath through OLE DB, plus one helper that runs a SQL Server stored procedure on a
 * connection the caller supplies. The OLE DB helpers open and close their own connection on each
 * call, while the stored-procedure helper leaves its connection and reader open.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace ChurchCerts
{
    public abstract class DBBase
    {

        #region Methods
        protected static string ConnectionString
        {
            get { return @"Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + Program.apppath + @"\ChurchCerts.mdb"; }
        }
        /// <summary>
        /// Fills a DataSet and returns its first table. The connection is closed in finally whether
        /// Fill succeeds or throws, and exceptions reach the caller. Clearing the locals afterwards
        /// does not affect the table already handed back.
        /// </summary>
        protected static DataTable ExecuteSelectQuery(String SQL, String DBPath = "")
        {
            OleDbConnection objConnection = null;
            DataSet objDataSet = new DataSet();
            try
            {
                objConnection = new OleDbConnection(ConnectionString);
                OleDbCommand objCommand = new OleDbCommand(SQL, objConnection);
                OleDbDataAdapter objAdapter = new OleDbDataAdapter(objCommand);
                objConnection.Open();
                objAdapter.Fill(objDataSet);
                return objDataSet.Tables[0];
            }
            finally
            {
                if (objConnection != null)
                    objConnection.Close();
                objConnection = null;
                objDataSet = null;
            }
        }

        /// <summary>
        /// Returns 1 once ExecuteNonQuery completes, whatever the number of rows affected; a
        /// failure throws instead.
        /// </summary>
        protected static int InsertOrUpdate(string SQL)
        {
            OleDbConnection objConnection = null;
            try
            {
                objConnection = new OleDbConnection(ConnectionString);
                OleDbCommand objCommand = new OleDbCommand(SQL, objConnection);
                objConnection.Open();
                objCommand.ExecuteNonQuery();
                return 1;
            }
            finally
            {
                if (objConnection != null)
                    objConnection.Close();
                objConnection = null;
            }
        }

        /// <summary>
        /// Conn must already be open, and it stays open. The reader is returned unclosed, so
        /// closing the reader and the connection is left to the caller.
        /// </summary>
        protected static SqlDataReader ExecuteReaderFromStoredProc(string ProcName, SqlParameter[] ProcParams, SqlConnection Conn)
        {
            SqlCommand objComm = new SqlCommand(ProcName, Conn);
            for (int i = 0; i < ProcParams.Length; i++)
            {
                objComm.Parameters.Add(ProcParams[i]);
            }
            objComm.CommandType = CommandType.StoredProcedure;
            SqlDataReader dr = objComm.ExecuteReader();
            return dr;
        }
        #endregion
    }
}
