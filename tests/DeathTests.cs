/*
 * tests the death register the same way: a burial record is saved, edited, read back, searched by
 * name, register year and count, printed to death.html and deleted, and register-number clashes
 * are checked. The certificate test steps the marital status through all five codes and both sexes
 * and compares what is left once struck choices are removed
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ChurchCerts;
using Xunit;

public class DeathTests : TempDatabase
{
    private static Death NewDeath(string Name, int RegisterYear, int RegisterNo)
    {
        return new Death
        {
            dname = Name, dday = "third", dmonth = "March", dyear = "two thousand and twenty two", sex = "male", DeceasedName = Name,
            dstatus = 3, dsatusof = "Mary George", dresiding = "Kochi", ddiedparish = "St Mary's", dage = "82", cemetery = "St Mary's",
            cemeteryparish = "Kochi", burialday = "fourth", burialmonth = "March", burialyear = "two thousand and twenty two",
            parentname = "Ouseph and Rosa", survivedby = "three children", remarks = "", registeryear = RegisterYear,
            registerno = RegisterNo, registerchurch = "St Mary's Church", registerdate = DateTime.Today, LastUpdated = DateTime.Now
        };
    }

    private static List<int> Search(string Name, string Year = "", int Top = -1)
    {
        return FnDeath.SearchDeaths(Name, Year, Top).Select(Dead => Dead.DID).ToList();
    }

    [Fact]
    public void A_death_is_saved_edited_found_certified_and_deleted()
    {
        Death Dead = NewDeath("George Varghese", 2022, 4);
        int ID = FnDeath.SaveDeathDetails(Dead);
        Dead.DID = ID;
        Dead.dage = "83";
        Dead.remarks = "Buried after the Holy Mass celebrated by the Vicar General and the parish priest";
        // saving a record that already carries its DID updates it and returns the same ID
        Assert.Equal(ID, FnDeath.SaveDeathDetails(Dead));
        Death Read = FnDeath.GetDeathDetails(ID);
        Assert.Equal("83", Read.dage);
        Assert.Equal(3, Read.dstatus);
        Assert.Equal(DateTime.Today, Read.registerdate);

        int Other = FnDeath.SaveDeathDetails(NewDeath("Rosa Mathew", 2023, 1));
        // an empty name lists every record, the one saved later first; a year filters on register
        // year, and Top keeps only the first result
        Assert.Equal(new[] { Other, ID }, Search(""));
        Assert.Equal(new[] { ID }, Search("Varghese"));
        Assert.Equal(new[] { Other }, Search("", "2023"));
        Assert.Equal(new[] { Other }, Search("", "", 1));
        // year and number are joined into one column for the list, so 2022 and 4 give 2022-4
        Assert.Equal("2022-4", FnDeath.SearchDeaths("Varghese")[0].registeryearNo);

        Assert.Equal("OK", FnDeath.GenerateDeathReport(ID));
        string Html = Certificate("death.html");
        Assert.Contains("<b>83</b>", Html);
        // remarks longer than a line are split at a space, and the second line is followed by a
        // non-breaking space
        Assert.Contains("Buried after the Holy Mass celebrated by the Vicar General and the </b><br><b>parish priest&nbsp;", Html);

        FnDeath.DeleteDeathRecord(ID);
        Assert.Equal(new[] { Other }, Search(""));
    }

    [Fact]
    public void A_register_number_clashes_only_with_another_live_record()
    {
        int ID = FnDeath.SaveDeathDetails(NewDeath("George Varghese", 2022, 4));
        // the third argument is the record being edited: 0 reports the holder's name, the record's
        // own ID reports no clash, and a deleted record no longer clashes
        Assert.Equal("George Varghese", FnDeath.CheckDuplicateRegNo(2022, 4, 0));
        Assert.Equal("", FnDeath.CheckDuplicateRegNo(2022, 4, ID));
        FnDeath.DeleteDeathRecord(ID);
        Assert.Equal("", FnDeath.CheckDuplicateRegNo(2022, 4, 0));
    }

    [Fact]
    public void The_certificate_keeps_only_the_status_and_sex_that_apply()
    {
        Death Dead = NewDeath("George Varghese", 2022, 4);
        Dead.DID = FnDeath.SaveDeathDetails(Dead);
        // entry n belongs to status code n: 1 bachelor, 2 spinster, 3 married, 4 widower, 5 widow
        string[] StatusKept = { "bachelor /", "spinster /", "married to /", "widower/ of", "/ widow of" };
        string[] StatusStruck = { "spinster", "bachelor", "widow", "married to", "widower" };
        for (int Status = 1; Status <= 5; Status++)
        {
            Dead.dstatus = Status;
            FnDeath.SaveDeathDetails(Dead);
            FnDeath.GenerateDeathReport(Dead.DID);
            string Kept = TempDatabase.Kept(Certificate("death.html"));
            Assert.Contains(StatusKept[Status - 1], Kept);
            // the kept phrase is removed before the struck word is looked for, because widow is
            // part of widower; for status 4 the kept widower/ of would otherwise hide whether
            // widow was struck
            Assert.DoesNotContain(StatusStruck[Status - 1], Kept.Replace(StatusKept[Status - 1], ""));
        }
        // the last report in the loop was for a male, so he and son are kept and she and daughter
        // are struck
        string Male = TempDatabase.Kept(Certificate("death.html"));
        Assert.Contains("male / ,", Male);
        Assert.Contains("He/  was son /  of", Male);

        Dead.sex = "female";
        FnDeath.SaveDeathDetails(Dead);
        FnDeath.GenerateDeathReport(Dead.DID);
        string Female = TempDatabase.Kept(Certificate("death.html"));
        Assert.Contains(" / female,", Female);
        Assert.Contains("/She was  / daughter of", Female);
        Assert.Contains("/She is buried", Female);
    }
}
