/*
 * checks how splitter breaks a field into two lines, and that a death report whose template file
 * is gone returns an error code and writes nothing
 */
using System.IO;
using ChurchCerts;
using Xunit;

public class FunctionsTests : TempDatabase
{
    [Fact]
    public void Splitter_breaks_a_field_into_its_two_certificate_lines()
    {
        Assert.Equal(new[] { "Mary Thomas", "" }, functions.splitter("Mary Thomas", 11));
        // text too long for the width breaks at the last space within it, and that space stays on
        // the first part; text with no space is cut at the width
        Assert.Equal(new[] { "Mary Anna ", "Thomas" }, functions.splitter("Mary Anna Thomas", 12));
        Assert.Equal(new[] { "Marykutty", "Thomas" }, functions.splitter("MarykuttyThomas", 9));
        Assert.Equal(new[] { "", "" }, functions.splitter("", 5));
    }

    [Fact]
    public void A_certificate_whose_template_is_missing_is_not_written()
    {
        File.Delete(Program.ReportPath + "death.rpt");
        Assert.Equal("TFDE", FnDeath.GenerateDeathReport(1));
        Assert.False(File.Exists(Program.ReportPath + "death.html"));
    }
}
