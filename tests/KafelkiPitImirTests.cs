using System;
using dorbenor.tools.UI.Extenders;
using Xunit;

public class KafelkiPitImirTests
{
    [Fact]
    public void KafelkiPokazujaPrzyciskiIRokZeszly()
    {
        var session = Portal.Sesja(out var polski, out _);
        var pit = Portal.Extender<DashBoardPITExtender>(session, polski);
        var imir = Portal.Extender<DashBoardIMIRExtender>(session, polski);
        var rok = (DateTime.Now.Year - 1).ToString();

        Assert.Equal($"Pobierz {rok}-icę", pit.PobierzAktualne);
        Assert.Equal($"Pobierz IMIR za {rok}", imir.PobierzAktualne);
        Assert.True(pit.IsVisiblePit11 && pit.IsVisiblePit11Korekta && pit.IsVisiblePit8c && pit.IsVisiblePit8cKorekta);
        Assert.True(imir.IsVisibleIMIR);
        Assert.False(pit.CzyWyswietlacKomunikat || imir.CzyWyswietlacKomunikat);
    }
}
