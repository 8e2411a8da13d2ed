using System;
using System.IO;

namespace ChurchCerts
{
    public class functions
    {
        //this function will split a certificate field into its two lines, the first at most Length characters long
        public static string[] splitter(string Text, int Length)
        {
            if (Text.Length <= Length)
                return new string[] { Text, "" };
            // Breaks just after the last space within the first Length characters and keeps that
            // space on line one. ("John Paul Smith", 10) gives "John Paul " and "Smith". With no
            // space it cuts hard at Length, which must be at least 1.
            int BreakAt = Text.LastIndexOf(' ', Length - 1) + 1;
            if (BreakAt == 0)
                BreakAt = Length;
            return new string[] { Text.Substring(0, BreakAt), Text.Substring(BreakAt) };
        }

        //this function will return the text of the report template, or "TFDE" (template read fail, do exit)
        public static string GetReportTemplate(string TemplateName)
        {
            try
            {
                // ReportPath is joined straight to TemplateName. Any read failure, including a
                // missing file, returns the "TFDE" marker.
                return File.ReadAllText(Program.ReportPath + TemplateName);
            }
            catch (Exception)
            {
                return "TFDE";
            }
        }
    }
}
