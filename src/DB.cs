/*
 * Supplies derived data classes with one OLE DB connection string and one select helper. The
 * string points the ACE provider at the ChurchCerts.mdb file in the application folder, and the
 * helper runs a query and returns its first result table.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace ChurchCerts
{
    public abstract class DB
    {
        protected static string ConnectionStr
        {
            get
            {
                return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + Program.apppath + @"\ChurchCerts.mdb;" + "Jet OLEDB:Database Password='DB_PASSWORD_PLACEHOLDER'";
            }
        }

        /// <summary>
        /// Opens a fresh connection on every call and closes it in finally even when Fill throws;
        /// the exception still reaches the caller.
        /// </summary>
        protected static DataTable ExecuteSelectQuery(string SQL)
        {
            OleDbConnection connection = null;
            DataSet ds = new DataSet();

            try
            {
                connection = new OleDbConnection(ConnectionStr);
                OleDbCommand command = new OleDbCommand(SQL, connection);
                OleDbDataAdapter adapter = new OleDbDataAdapter(command);
                connection.Open();
                adapter.Fill(ds);
                return ds.Tables[0];
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                connection = null;
                ds = null;
            }
        }
    }
}
