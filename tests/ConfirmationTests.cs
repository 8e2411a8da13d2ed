/*
 * tests the confirmation register end to end on the temporary database: a record is saved, saved
 * again under its returned ID, read back, searched by name and confirmation date, printed to
 * confirmation.html and deleted. NewConfirmation builds a filled record, and Search reduces the
 * results to their CIDs so that whole lists can be compared in order
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChurchCerts;
using Xunit;

public class ConfirmationTests : TempDatabase
{
    private static ClsConfirmation NewConfirmation(string Name, DateTime ConfirmedOn)
    {
        return new ClsConfirmation
        {
            shortnameofperson = Name, nameofperson = Name, sondaughter = "son", fathersname = "Joseph", mothersname = "Anna",
            minister = "Bishop Mathew", confirmedon = ConfirmedOn, confirmedin = "St Mary's Church", churchof = "St Mary's Church",
            dated = DateTime.Today, lastmodified = DateTime.Now
        };
    }

    private static List<int> Search(string Name, bool CheckDOC, DateTime From, DateTime To, int Top = -1)
    {
        return FnConfirmation.SearchConfirmation(Name, CheckDOC, From, To, Top).Select(Con => Con.CID).ToList();
    }

    [Fact]
    public void A_confirmation_is_saved_edited_found_certified_and_deleted()
    {
        ClsConfirmation Con = NewConfirmation("John Paul", new DateTime(2019, 4, 28));
        int ID = FnConfirmation.SaveConfirmationDetails(Con);
        Con.CID = ID;
        Con.nameofperson = "John Paul Thomas Kunnel Puthenpurayil Mathew";
        Con.mothersname = "Anna Joseph";
        Assert.Equal(ID, FnConfirmation.SaveConfirmationDetails(Con));
        ClsConfirmation Read = FnConfirmation.GetConfirmationDetails(ID);
        Assert.Equal("Anna Joseph", Read.mothersname);
        Assert.Equal(new DateTime(2019, 4, 28), Read.confirmedon);

        int Other = FnConfirmation.SaveConfirmationDetails(NewConfirmation("Mary Rose", new DateTime(2021, 5, 2)));
        DateTime Day = new DateTime(2019, 4, 28);
        // with CheckDOC false the dates are not applied, so the 2021 record is found too, and the
        // record saved later is expected first
        Assert.Equal(new[] { Other, ID }, Search("", false, Day, Day));
        Assert.Equal(new[] { ID }, Search("Kunnel", false, Day, Day));
        // with CheckDOC true only confirmations dated between the two bounds come back, which
        // drops the 2021 record
        Assert.Equal(new[] { ID }, Search("", true, new DateTime(2019, 1, 1), Day));
        // the same date search must give the same result under a culture that writes dates with
        // dots
        Assert.Equal(new[] { ID }, InGermanCulture(() => Search("", true, new DateTime(2019, 1, 1), Day)));
        Assert.Equal(new[] { Other }, Search("", false, Day, Day, 1));
        // the search result carries the date as text with slashes and a month name, while the
        // certificate below writes it with dashes
        Assert.Equal("28/Apr/2019", FnConfirmation.SearchConfirmation("Kunnel", false, Day, Day)[0].confirmedon);

        Assert.Equal("OK", FnConfirmation.GenerateConfirmationReport(ID));
        string Html = Certificate("confirmation.html");
        Assert.Contains("Anna Joseph", Html);
        Assert.Contains("28-Apr-2019", Html);
        // the long name does not fit one certificate line, so it is split at a space into two bold
        // lines
        Assert.Contains("John Paul Thomas Kunnel Puthenpurayil </b><br><b>Mathew", Html);

        FnConfirmation.DeleteConfirmationRecord(ID);
        Assert.Equal(new[] { Other }, Search("", false, Day, Day));
    }

    [Fact]
    public void The_certificate_strikes_out_son_or_daughter()
    {
        ClsConfirmation Con = NewConfirmation("Mary Rose", DateTime.Today);
        Con.sondaughter = "daughter";
        FnConfirmation.GenerateConfirmationReport(FnConfirmation.SaveConfirmationDetails(Con));
        // with daughter chosen, Kept drops the struck son and leaves the slash before daughter;
        // the template's non-breaking spaces are turned into spaces afterwards
        Assert.Contains(" / daughter of", Kept(Certificate("confirmation.html")).Replace("&nbsp;", " "));

        // a capitalised Son is still expected to keep son and strike daughter
        Con.sondaughter = "Son";
        FnConfirmation.GenerateConfirmationReport(FnConfirmation.SaveConfirmationDetails(Con));
        Assert.Contains("son /  of", Kept(Certificate("confirmation.html")));
    }
}
