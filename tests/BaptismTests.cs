/*
 * checks the baptism register end to end through FnBaptism: saving and updating, reading back,
 * searching by name, year, date of birth, count and alerts, the register number clash check,
 * certificate output and deletion. NewBaptism builds a fully filled record born on 5 Jan 2020, and
 * Search reduces a search to its list of IDs. The assertions expect exact ID lists and counts, so
 * each test counts on starting from a database that holds no other baptisms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ChurchCerts;
using Xunit;

public class BaptismTests : TempDatabase
{
    private static ClsBaptism NewBaptism(string Name, int RegisterYear, int RegisterNo)
    {
        return new ClsBaptism
        {
            NameOfPerson = Name, Bday = "fifth", BMonth = "January", Byear = "two thousand and twenty", BaptisedIn = "church",
            ChurchName = "St Mary", Gender = "male", BaptismalName = Name, BornIn = "Kochi", BornOn = new DateTime(2020, 1, 5),
            FathersName = "Joseph", MothersName = "Anna", ResidentsOf = "Kochi", ParentalGrandFather = "Paul", ParentalGrandMother = "Rose",
            MaternalGrandFather = "Peter", MaternalGrandMother = "Lucy", GodFather = "James", GodMother = "Clara", Minister = "Fr Antony",
            Remarks = "", RegisterYear = RegisterYear, RegisterNo = RegisterNo, ChurchOf = "St Mary's Church", Dated = DateTime.Today,
            lastmodifieddate = DateTime.Now, ConsiderDOB = true
        };
    }

    /// <summary>
    /// a Top of -1 asks for every match; the date range counts only when CheckDOB is true
    /// </summary>
    private static List<int> Search(string Name, bool CheckDOB, DateTime From, DateTime To, string Year, int Top = -1, bool Alerts = false)
    {
        return FnBaptism.SearchBapCertificates(Name, CheckDOB, From, To, Year, Top, Alerts).Select(Bap => Bap.ID).ToList();
    }

    [Fact]
    public void A_baptism_is_saved_edited_found_certified_and_deleted()
    {
        ClsBaptism Bap = NewBaptism("Mary Thomas", 2020, 7);
        int ID = FnBaptism.SaveBaptismDetails(Bap);
        Bap.ID = ID;
        Bap.FathersName = "Joseph Thomas";
        Bap.BaptismalName = "Mary Elizabeth Anna Rose Margaret Catherine Philomena Theresa Josephine Thomas";
        // saving with the ID set returns that same ID, so the record was updated rather than
        // added; the long baptismal name tests how the certificate breaks it
        Assert.Equal(ID, FnBaptism.SaveBaptismDetails(Bap));
        ClsBaptism Read = FnBaptism.GetBaptismDetails(ID);
        Assert.Equal("Joseph Thomas", Read.FathersName);
        Assert.Equal(new DateTime(2020, 1, 5), Read.BornOn);
        Assert.Equal(2020, Read.RegisterYear);
        Assert.True(Read.ConsiderDOB);
        Assert.False(Read.isdeleted);

        int Other = FnBaptism.SaveBaptismDetails(NewBaptism("John Paul", 2021, 1));
        DateTime Day = new DateTime(2020, 1, 5);
        // the 2021 record, saved second, comes before the first; the name filter also searches the
        // baptismal name, since Philomena appears only there
        Assert.Equal(new[] { Other, ID }, Search("", false, Day, Day, ""));
        Assert.Equal(new[] { ID }, Search("Philomena", false, Day, Day, ""));
        Assert.Equal(new[] { Other }, Search("", false, Day, Day, "2021"));
        // a Top of 1 keeps only the first record of that order
        Assert.Equal(new[] { Other }, Search("", false, Day, Day, "", 1));
        BaptismLimited Listed = FnBaptism.SearchBapCertificates("Philomena", false, Day, Day, "")[0];
        // the list shows the birth date as dd/MMM/yyyy and joins the register year and number with
        // a hyphen
        Assert.Equal("05/Jan/2020", Listed.BornOnStr);
        Assert.Equal("2020-7", Listed.RegisterYearnNo);

        Assert.Equal("OK", FnBaptism.GenerateBaptismReport(ID));
        string Html = Certificate("baptism.html");
        Assert.Contains("Joseph Thomas", Html);
        Assert.Contains("05-Jan-2020", Html);
        // the certificate writes the date as dd-MMM-yyyy and puts the long name's last two words
        // on a new line after Theresa
        Assert.Contains("Mary Elizabeth Anna Rose Margaret Catherine Philomena Theresa </b><br><b>Josephine Thomas &nbsp;", Html);

        FnBaptism.DeleteBaptismRecord(ID);
        Assert.Equal(new[] { Other }, Search("", false, Day, Day, ""));
    }

    [Fact]
    public void The_date_of_birth_range_takes_in_both_end_days()
    {
        int ID = FnBaptism.SaveBaptismDetails(NewBaptism("Mary Thomas", 2020, 7));
        // a range that starts and ends on the birth day finds the record, so both end days count,
        // while a range that starts the day after finds nothing
        Assert.Equal(new[] { ID }, Search("", true, new DateTime(2020, 1, 5), new DateTime(2020, 1, 5), ""));
        Assert.Empty(Search("", true, new DateTime(2020, 1, 6), new DateTime(2020, 2, 1), ""));
        // the same search, repeated inside InGermanCulture, must still find the record
        Assert.Equal(new[] { ID }, InGermanCulture(() => Search("", true, new DateTime(2020, 1, 5), new DateTime(2020, 1, 5), "")));
    }

    [Fact]
    public void A_search_leaves_no_database_connection_open()
    {
        FnBaptism.SaveBaptismDetails(NewBaptism("Mary Thomas", 2020, 7));
        //the connections that earlier tests left to the garbage collector are let go first
        GC.Collect();
        GC.WaitForPendingFinalizers();
        // counts this process's open file descriptors on Linux; after ten searches the count must
        // be unchanged, so every search closed what it opened
        int Before = Directory.GetFiles("/proc/self/fd").Length;
        for (int i = 0; i < 10; i++)
            Search("Mary", false, DateTime.Today, DateTime.Today, "");
        Assert.Equal(Before, Directory.GetFiles("/proc/self/fd").Length);
    }

    [Fact]
    public void A_register_number_clashes_only_with_another_live_record()
    {
        int ID = FnBaptism.SaveBaptismDetails(NewBaptism("Mary Thomas", 2020, 7));
        // a clash returns the name of the record that holds the year and number; passing that
        // record's own ID, using another number, or deleting the holder gives an empty string
        Assert.Equal("Mary Thomas", FnBaptism.CheckDuplicateRegNo(2020, 7, 0));
        Assert.Equal("", FnBaptism.CheckDuplicateRegNo(2020, 7, ID));
        Assert.Equal("", FnBaptism.CheckDuplicateRegNo(2020, 8, 0));
        FnBaptism.DeleteBaptismRecord(ID);
        Assert.Equal("", FnBaptism.CheckDuplicateRegNo(2020, 7, 0));
    }

    [Fact]
    public void Alerts_are_listed_counted_and_cleared()
    {
        int ID = FnBaptism.SaveBaptismDetails(NewBaptism("Mary Thomas", 2020, 7));
        FnBaptism.SaveBaptismDetails(NewBaptism("John Paul", 2020, 8));
        // the alert is written straight into the table with SQL, since NewBaptism sets none
        ExecuteSql("update cms_baptism set AlertMsg='Date of birth after baptism' where ID=" + ID);
        // with the alert flag on, the search returns only the record that has an alert
        Assert.Equal(new[] { ID }, Search("", false, DateTime.Today, DateTime.Today, "", -1, true));
        Assert.Equal(1, FnBaptism.GetCountOfRecordsWithAlerts());
        Assert.Equal("Date of birth after baptism", FnBaptism.GetBaptismDetails(ID).AlertMsg);

        // clearing the alert takes the record out of the alert search and the count
        FnBaptism.DeleteBaptismAlert(ID);
        Assert.Empty(Search("", false, DateTime.Today, DateTime.Today, "", -1, true));
        Assert.Equal(0, FnBaptism.GetCountOfRecordsWithAlerts());
    }

    [Fact]
    public void The_certificate_strikes_out_what_does_not_apply()
    {
        ClsBaptism Bap = NewBaptism("Mary Thomas", 2020, 7);
        // without ConsiderDOB the list shows "DOB not Available" and the certificate shows dashes
        // for the date, while the lowercase female and chapel must still pick the daughter and
        // chapel choices
        Bap.ConsiderDOB = false;
        Bap.Gender = "female";
        Bap.BaptisedIn = "chapel";
        int ID = FnBaptism.SaveBaptismDetails(Bap);
        Assert.Equal("DOB not Available", FnBaptism.SearchBapCertificates("", false, DateTime.Today, DateTime.Today, "")[0].BornOnStr);
        FnBaptism.GenerateBaptismReport(ID);
        // in Kept's text the word that does not apply is gone and only its slash remains, as "in
        // the  / Chapel of" shows
        string Kept = TempDatabase.Kept(Certificate("baptism.html"));
        Assert.Contains("on <b>----</b>", Kept);
        Assert.Contains("daughter of", Kept);
        Assert.DoesNotContain("son", Kept);
        Assert.Contains("in the  / Chapel of", Kept);

        // reading the record back, changing it to capitalised Male and Church and saving it again
        // must flip both choices on the next certificate
        Bap = FnBaptism.GetBaptismDetails(ID);
        Bap.Gender = "Male";
        Bap.BaptisedIn = "Church";
        FnBaptism.SaveBaptismDetails(Bap);
        FnBaptism.GenerateBaptismReport(ID);
        Kept = TempDatabase.Kept(Certificate("baptism.html"));
        Assert.Contains("son / ", Kept);
        Assert.DoesNotContain("daughter", Kept);
        Assert.Contains("in the Church /  of", Kept);
    }
}
