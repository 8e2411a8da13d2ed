/*
 * saves a name holding an apostrophe, an ampersand, a hash and a question mark into each of the
 * four registers, then expects a search for the fragment O'Neil & # to return it from every one,
 * so these characters must be matched as plain text
 */
using System;
using ChurchCerts;
using Xunit;

public class SearchedNameTests : TempDatabase
{
    [Fact]
    public void Names_holding_an_apostrophe_or_an_ampersand_are_found_in_every_register()
    {
        const string Name = "Mary O'Neil & #Rose?";
        FnBaptism.SaveBaptismDetails(new ClsBaptism { BaptismalName = Name, Gender = "", BaptisedIn = "", ConsiderDOB = true });
        FnConfirmation.SaveConfirmationDetails(new ClsConfirmation { nameofperson = Name, sondaughter = "" });
        FnDeath.SaveDeathDetails(new Death { DeceasedName = Name, sex = "" });
        FnMarriage.SaveMarriageDetails(new Marriage { bname = Name, gname = "Thomas" });

        Assert.Equal(Name, FnBaptism.SearchBapCertificates("O'Neil & #", false, DateTime.Today, DateTime.Today, "")[0].BaptismalName);
        Assert.Equal(Name, FnConfirmation.SearchConfirmation("O'Neil & #", false, DateTime.Today, DateTime.Today)[0].nameofperson);
        Assert.Equal(Name, FnDeath.SearchDeaths("O'Neil & #")[0].Deceasedname);
        Assert.Equal(Name, FnMarriage.SearchMarriage("O'Neil & #")[0].bname);
    }
}
