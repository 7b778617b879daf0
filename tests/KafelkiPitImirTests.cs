/*
 * Checks the PIT and IMIR dashboard tiles against the example session: their captions, which
 * download buttons show, the files they return and the download dates they record. Downloads are
 * written to the Features table of the SQLite file behind the session, and Sql reads them back
 * with a scalar query. Deklaracja finds the declaration that owns a returned file through the
 * attachment's parent. Expected names carry the previous calendar year, and expected dates are
 * today's.
 */
using System;
using System.Linq;
using dorbenor.tools.UI.Extenders;
using Soneta.Business;
using Soneta.Business.App;
using Soneta.Business.Db;
using Xunit;

public class KafelkiPitImirTests
{
    /// <summary>
    /// The tiles offer last year's declarations, so a run in year Y expects Y-1 in captions and
    /// file names.
    /// </summary>
    static readonly int Rok = DateTime.Now.Year - 1;
    /// <summary>
    /// Uses the same text format as the Data and DataKey values stored for downloads, so it can be
    /// compared inside SQL.
    /// </summary>
    static readonly string Dzis = DateTime.Today.ToString("yyyy-MM-dd");

    /// <summary>
    /// Opens a new connection on each call. ExecuteScalar turns SQLite's long count into int, which
    /// lets the results match int literals in Assert.Equal.
    /// </summary>
    static object Sql(Session session, string sql)
    {
        using var connection = session.Login.Database.OpenConnection();
        return connection.ExecuteCommand(ExecuteMode.ExecuteScalar, sql);
    }

    /// <summary>
    /// Single throws unless exactly one attachment has that name, so a duplicated file fails the
    /// test here.
    /// </summary>
    static int Deklaracja(Session session, string zalacznik) => session.Global.Attachments.Single(a => a.Name == zalacznik).Parent.ID;

    [Fact]
    public void KafelkiPokazujaPrzyciskiIRokZeszly()
    {
        var session = Portal.Sesja(out var polski, out _);
        var pit = Portal.Extender<DashBoardPITExtender>(session, polski);
        var imir = Portal.Extender<DashBoardIMIRExtender>(session, polski);

        // The captions are Polish because the Polish-speaking employee is logged in.
        Assert.Equal($"Pobierz {Rok}-icę", pit.PobierzAktualne);
        Assert.Equal($"Pobierz IMIR za {Rok}", imir.PobierzAktualne);
        Assert.True(pit.IsVisiblePit11 && pit.IsVisiblePit11Korekta && pit.IsVisiblePit8c && pit.IsVisiblePit8cKorekta);
        Assert.True(imir.IsVisibleIMIR);
        Assert.False(pit.CzyWyswietlacKomunikat || imir.CzyWyswietlacKomunikat);
    }

    [Fact]
    public void SaveFilePit11DajeOryginalIZapisujePobranie()
    {
        var session = Portal.Sesja(out var polski, out _);
        var pit = Portal.Extender<DashBoardPITExtender>(session, polski);

        var plik = pit.SaveFilePit11();
        Assert.Equal($"PIT-11 {Rok}.pdf", plik.Name);
        // The length is compared with the text the example stores for this attachment, showing
        // that the declaration's own data is returned.
        Assert.Equal($"%PDF PIT-11 {Rok}.pdf".Length, plik.Open().Length);
        var id = Deklaracja(session, plik.Name);
        // The first download records a PierwszePobranie feature for the declaration, with today's
        // date as its data.
        Assert.Equal(1, Sql(session, $"select count(*) from Features where Parent = {id} and ParentType = 'Deklaracje' and Name = 'PierwszePobranie' and Data = '{Dzis}'"));

        // Backdates every last-download record, so the next download must be seen to set today's
        // date again.
        Sql(session, "update Features set DataKey = '2000-01-01', Data = '2000-01-01' where Name = 'OstatniePobranie'");
        pit.SaveFilePit11();
        Assert.Equal(1, Sql(session, $"select count(*) from Features where Parent = {id} and Name = 'OstatniePobranie' and DataKey = '{Dzis}' and Data = '{Dzis}'"));
        // After two downloads there are two rows in all. With one OstatniePobranie dated today,
        // this leaves no room for a second PierwszePobranie.
        Assert.Equal(2, Sql(session, "select count(*) from Features"));
    }

    [Fact]
    public void SaveFilePit11KorektaDajeKorekte()
    {
        var session = Portal.Sesja(out var polski, out _);
        var pit = Portal.Extender<DashBoardPITExtender>(session, polski);
        Assert.Equal($"PIT-11 korekta {Rok}.pdf", pit.SaveFilePit11Korekta().Name);

        // A correction without its own attachment shows no button, though the original it corrects has one.
        session.Rows.Remove(session.Global.Attachments.Single(a => a.Name == $"PIT-11 korekta {Rok}.pdf"));
        Assert.False(pit.IsVisiblePit11Korekta);
        // With no attachment of its own, the correction download returns null rather than
        // throwing, and it does not fall back to the original.
        Assert.Null(pit.SaveFilePit11Korekta());
    }

    [Fact]
    public void SaveFilePit8cDajePit8cIKorekte()
    {
        var session = Portal.Sesja(out var polski, out _);
        var pit = Portal.Extender<DashBoardPITExtender>(session, polski);

        Assert.Equal($"PIT-8C {Rok}.pdf", pit.SaveFilePit8c().Name);
        Assert.Equal($"PIT-8C korekta {Rok}.pdf", pit.SaveFilePit8cKorekta().Name);
    }

    [Fact]
    public void SaveFileIMIRDajeRocznyRmuaZeszlegoRokuIZapisujePobranie()
    {
        var session = Portal.Sesja(out var polski, out _);

        var plik = Portal.Extender<DashBoardIMIRExtender>(session, polski).SaveFileIMIR();
        Assert.Equal($"IMIR {Rok}.pdf", plik.Name);
        // Two features dated today for that declaration, so a single download records both the
        // first and the last download.
        Assert.Equal(2, Sql(session, $"select count(*) from Features where Parent = {Deklaracja(session, plik.Name)} and Data = '{Dzis}'"));
    }

    [Fact]
    public void BezDeklaracjiKafelkiPokazujaKomunikat()
    {
        // The tests use the English-speaking employee here; with no declarations for that
        // employee, every button hides and the message shows.
        var session = Portal.Sesja(out _, out var angielski);
        var pit = Portal.Extender<DashBoardPITExtender>(session, angielski);
        var imir = Portal.Extender<DashBoardIMIRExtender>(session, angielski);

        Assert.False(pit.IsVisiblePit11 || pit.IsVisiblePit11Korekta || pit.IsVisiblePit8c || pit.IsVisiblePit8cKorekta || imir.IsVisibleIMIR);
        Assert.True(pit.CzyWyswietlacKomunikat && imir.CzyWyswietlacKomunikat);
        Assert.All(new[] { pit.SaveFilePit11(), pit.SaveFilePit11Korekta(), pit.SaveFilePit8c(), pit.SaveFilePit8cKorekta(), imir.SaveFileIMIR() }, Assert.Null);
        // Downloads that return null record nothing in Features.
        Assert.Equal(0, Sql(session, "select count(*) from Features"));
    }
}
