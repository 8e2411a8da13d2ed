/*
 * tests the marriage register: a couple is saved, edited, read back, searched by groom or bride
 * name, register year and count, printed to marriage.html and deleted, and register-number clashes
 * are checked. The last test sets the church or chapel, archdiocese or diocese and bachelor or
 * widower choices, then reads which words survive once struck choices are removed
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChurchCerts;
using Xunit;

public class MarriageTests : TempDatabase
{
    private static Marriage NewMarriage(string Groom, string Bride, int RegisterYear, int RegisterNo)
    {
        return new Marriage
        {
            gname = Groom, bname = Bride, gfullname = Groom, gfather = "Joseph", gmother = "Anna", gbirthplace = "Kochi",
            gresidence = "Kochi", gchurchchapel = "church", gchurch = "GCHURCH", garchordiocese = "diocese", garchdiocese = "GDIOCESE",
            gprofession = "teacher", gbachorwidow = "bachelor", gbachelor = "", bfullname = Bride, bfather = "George", bmother = "Rosa",
            bbirthplace = "Thrissur", bresidence = "Thrissur", bchurchchapel = "church", bchurch = "BCHURCH", barchordiocese = "diocese",
            barchdiocese = "BDIOCESE", bprofession = "nurse", bspinster = "spinster", bspinsterwidow = "", marriageday = "tenth",
            marriagemonth = "May", marriageyear = "two thousand and twenty three", marriageinchurchchapel = "church",
            marriagechurch = "MCHURCH", priest = "Fr Antony", witness = "Paul and Peter", remarks = "", registeryear = RegisterYear,
            registerno = RegisterNo, churchof = "St Mary's Church", rdate = DateTime.Today, lastmodified = DateTime.Now
        };
    }

    private static List<int> Search(string Name, string Year = "", int Top = -1)
    {
        return FnMarriage.SearchMarriage(Name, Year, Top).Select(Couple => Couple.ID).ToList();
    }

    [Fact]
    public void A_marriage_is_saved_edited_found_certified_and_deleted()
    {
        Marriage Couple = NewMarriage("Thomas Joseph", "Mary George", 2023, 12);
        int ID = FnMarriage.SaveMarriageDetails(Couple);
        Couple.ID = ID;
        Couple.gprofession = "engineer";
        Couple.gfullname = "Thomas Joseph Kunnel Puthenpurayil Mathew Varghese";
        // saving with the ID set updates the record and returns the same ID
        Assert.Equal(ID, FnMarriage.SaveMarriageDetails(Couple));
        Marriage Read = FnMarriage.GetMarriageDetails(ID);
        Assert.Equal("engineer", Read.gprofession);
        Assert.Equal(DateTime.Today, Read.rdate);

        int Other = FnMarriage.SaveMarriageDetails(NewMarriage("Paul Peter", "Rose Mathew", 2024, 1));
        Assert.Equal(new[] { Other, ID }, Search(""));
        // a name is matched against the groom, Thomas, and against the bride, Mary
        Assert.Equal(new[] { ID }, Search("Thomas"));
        Assert.Equal(new[] { ID }, Search("Mary"));
        // the year filters on register year; Top 1 keeps only the first record listed, which is
        // the one saved later
        Assert.Equal(new[] { Other }, Search("", "2024"));
        Assert.Equal(new[] { Other }, Search("", "", 1));
        Assert.Equal("2023-12", FnMarriage.SearchMarriage("Mary")[0].registeryearNo);

        Assert.Equal("OK", FnMarriage.GenerateMarriageReport(ID));
        string Html = Certificate("marriage.html");
        Assert.Contains("engineer", Html);
        // the long groom's name is split at a space into two bold lines, and the second is
        // followed by a non-breaking space
        Assert.Contains("Thomas Joseph Kunnel Puthenpurayil Mathew </b><br><b>Varghese&nbsp;", Html);

        FnMarriage.DeleteMarriageRecord(ID);
        Assert.Equal(new[] { Other }, Search(""));
    }

    [Fact]
    public void A_register_number_clashes_only_with_another_live_record()
    {
        int ID = FnMarriage.SaveMarriageDetails(NewMarriage("Thomas Joseph", "Mary George", 2023, 12));
        // a clash names the couple as groom and bride joined by and; the record's own ID or a
        // deleted record gives no clash
        Assert.Equal("Thomas Joseph and Mary George", FnMarriage.CheckDuplicateRegNo(2023, 12, 0));
        Assert.Equal("", FnMarriage.CheckDuplicateRegNo(2023, 12, ID));
        FnMarriage.DeleteMarriageRecord(ID);
        Assert.Equal("", FnMarriage.CheckDuplicateRegNo(2023, 12, 0));
    }

    [Fact]
    public void The_certificate_keeps_only_the_church_and_diocese_that_apply()
    {
        Marriage Couple = NewMarriage("Thomas Joseph", "Mary George", 2023, 12);
        Couple.gchurchchapel = "Chapel";
        Couple.garchordiocese = "Archdiocese";
        Couple.gbachorwidow = "widower";
        // values that match neither choice strike both words; for the church the following of goes
        // with them, and for the diocese it stays
        Couple.bchurchchapel = "noch";
        Couple.barchordiocese = "neither";
        Couple.marriageinchurchchapel = "chapel";
        FnMarriage.GenerateMarriageReport(FnMarriage.SaveMarriageDetails(Couple));
        string Kept = TempDatabase.Kept(Certificate("marriage.html"));
        // choices are matched without regard to case: Chapel and chapel both keep Chapel, and
        // Archdiocese keeps Archdiocese and strikes Diocese
        Assert.Contains("of the /Chapel of <b>GCHURCH</b>, Archdiocese/ of <b>GDIOCESE</b>", Kept);
        Assert.Contains("/widower of", Kept);
        Assert.Contains("of the  <b>BCHURCH</b>,  of <b>BDIOCESE</b>", Kept);
        Assert.Contains("in the /Chapel of <b>MCHURCH</b>", Kept);

        Couple.gchurchchapel = "church";
        Couple.garchordiocese = "diocese";
        Couple.bchurchchapel = "church";
        // other for the bride's diocese strikes the of as well and leaves only the diocese name
        Couple.barchordiocese = "other";
        FnMarriage.GenerateMarriageReport(FnMarriage.SaveMarriageDetails(Couple));
        Kept = TempDatabase.Kept(Certificate("marriage.html"));
        Assert.Contains("of the Church/ of <b>GCHURCH</b>, /Diocese of <b>GDIOCESE</b>", Kept);
        Assert.Contains("of the Church/ of <b>BCHURCH</b>,  <b>BDIOCESE</b>", Kept);
    }
}
