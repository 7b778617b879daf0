/*
 * Checks the dashboard tiles for documents and for the privacy clause, each created through Portal
 * for a chosen employee of the example session. Portal.Sesja gives the Polish-speaking employee
 * first and the English-speaking one second. Portal.Extender makes that employee's web user the
 * logged-in one before it creates the extender, so the language and operator code the tiles read
 * come from that employee.
 */
using dorbenor.tools.UI.Extenders;
using Soneta.Business;
using Soneta.Web.Business;
using Xunit;

public class KafelkiDokumentowKlauzuliTests
{
    [Theory]
    [InlineData(true, "Instrukcja użytkownika_Portal pracownika.pdf", "Instrukcja użytkownika_Portal zleniobiorcy.pdf")]
    [InlineData(false, "User manual_Employee Dashboard.pdf", "User manual_Intern Dashboard.pdf")]
    public void PobierzPlikDajeInstrukcjeWJezykuPracownika(bool polski, string instrukcjaEE, string instrukcjaI)
    {
        // The first case picks the Polish-speaking employee and expects Polish file names, and the
        // second picks the English-speaking one and expects English names, so both manuals follow
        // the UI culture of the logged-in web user.
        var session = Portal.Sesja(out var pl, out var en);
        var dok = Portal.Extender<DokDashboardDorbenorExtender>(session, polski ? pl : en);

        Assert.Equal(instrukcjaEE, dok.PobierzPlikEE().Name);
        Assert.Equal(instrukcjaI, dok.PobierzPlikI().Name);
    }

    [Theory]
    [InlineData("UBScontractor", true)]
    [InlineData("PWCintern", true)]
    [InlineData("Kadry", false)]
    public void ZleceniobiorcaPoKodzieOperatora(string kodOperatora, bool zleceniobiorca)
    {
        var session = Portal.Sesja(out var pracownik, out _);
        // Replacing the web user keeps the same employee but changes the operator code. The cases
        // show the two listed codes counting as contractors and "Kadry" not.
        pracownik.WebUser = new WebUser(pracownik, "pl-PL", kodOperatora);
        var dok = Portal.Extender<DokDashboardDorbenorExtender>(session, pracownik);

        // IsIntern, IsVisibleIntern and the negated IsVisibleEmply must all agree, so exactly one
        // of the two manual tiles shows.
        Assert.Equal(zleceniobiorca, dok.IsIntern());
        Assert.Equal(zleceniobiorca, dok.IsVisibleIntern);
        Assert.Equal(!zleceniobiorca, dok.IsVisibleEmply);
    }

    [Fact]
    public void LicencjaPKNOdmawiaInstrukcjiKierownika()
    {
        var session = Portal.Sesja(out var polski, out _);
        // The manager manual is added as a global attachment with no parent. Because the file
        // exists, the refusal below comes from the stub's LicencjaPKN, which is always false.
        Przyklad.Dodaj<Row>(session, null, "Instrukcja użytkownika_Portal kierownika.pdf");
        var dok = Portal.Extender<DokDashboardDorbenorExtender>(session, polski);

        Assert.False(dok.IsVisibleKiero);
        Assert.Null(dok.PobierzPlikLM());
    }

    [Fact]
    public void KlauzulaWJezykuPracownikaZLinkiem()
    {
        var session = Portal.Sesja(out var polski, out var angielski);
        // The Polish-speaking employee gets the KlauzulaTresc feature of the configuration root,
        // and the English-speaking one gets KlauzulaTrescEN.
        Assert.Equal(session.Features["KlauzulaTresc"], Portal.Extender<DashboardKlauzulaPrywatnosciExtender>(session, polski).Tresc);

        var klauzula = Portal.Extender<DashboardKlauzulaPrywatnosciExtender>(session, angielski);
        Assert.Equal(session.Features["KlauzulaTrescEN"], klauzula.Tresc);
        // TrescHtml wraps the text in a Div and appends a link that opens in a new tab.
        Assert.Equal($"<Div>{session.Features["KlauzulaTrescEN"]} <a target=\"_blank\" rel=\"noopener noreferrer\" href=\"https://example.com/klauzula\" > LINK </a></Div>", klauzula.TrescHtml);
        // Tresc is read again on each access. Once the English feature is removed, it gives an
        // empty string rather than the null that FeatureCollection.GetString returns.
        session.Features.Remove("KlauzulaTrescEN");
        Assert.Equal("", klauzula.Tresc);
    }
}
