using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using ChurchCerts;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//each test works on a new database and report folder in a temporary folder, made as the program makes them beside itself
public abstract class TempDatabase : IDisposable
{
    /// <summary>
    /// a GUID in "N" form, 32 hex digits with no dashes, gives each test its own folder
    /// </summary>
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "ChurchCerts" + Guid.NewGuid().ToString("N"));

    protected TempDatabase()
    {
        string Built = AppDomain.CurrentDomain.BaseDirectory;
        Directory.CreateDirectory(Folder);
        // templates are copied flat beside the script, since ReportPath points at the folder
        // itself
        File.Copy(Path.Combine(Built, "ChurchCerts.sql"), Path.Combine(Folder, "ChurchCerts.sql"));
        foreach (string Template in Directory.GetFiles(Path.Combine(Built, "Reports")))
            File.Copy(Template, Path.Combine(Folder, Path.GetFileName(Template)));
        // these paths are static, so tests run one at a time and each resets them here
        Program.apppath = Folder;
        // ends in a separator because callers append bare file names, as in ReportPath +
        // "death.rpt"
        Program.ReportPath = Folder + Path.DirectorySeparatorChar;
    }

    public void Dispose()
    {
        // recursive, so the database and the certificates written during the test go too
        Directory.Delete(Folder, true);
    }

    protected void ExecuteSql(string SQL)
    {
        using (SqliteConnection Connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, "ChurchCerts.mdb")))
        {
            Connection.Open();
            new SqliteCommand(SQL, Connection).ExecuteNonQuery();
        }
    }

    //the job run as on a machine whose culture writes dates with dots, not slashes
    protected static T InGermanCulture<T>(Func<T> Job)
    {
        CultureInfo Culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            return Job();
        }
        finally
        {
            // restored in finally so a failing job leaves no German culture for later tests
            Thread.CurrentThread.CurrentCulture = Culture;
        }
    }

    //the certificate written, checked to have no #PLACEHOLDER# left
    protected static string Certificate(string Name)
    {
        string Html = File.ReadAllText(Program.ReportPath + Name);
        // a # with letters or digits and another # is an unfilled placeholder
        Assert.DoesNotMatch("#[A-Za-z0-9]+#", Html);
        return Html;
    }

    //the certificate's text without the choices that are struck through
    protected static string Kept(string Html)
    {
        // lazy matches remove each struck span on its own; "." stops at line ends, so a struck
        // span is removed only when it lies on one line
        return Regex.Replace(Html, "<span class='cmark'><span class='coffsetMark'>.*?</span></span>|<span class='cancelled'>.*?</span>", "");
    }
}
