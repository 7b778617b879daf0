/*
 * Checks the parameter classes of the import and file forms. Choosing an organisational structure
 * unlocks the definition list, fills it and raises Changed once. The structure field is visible
 * for a single feature type. The file pickers open in the expected folders.
 */
using System;
using System.IO;
using dorbenor.tools.UI.Enums;
using dorbenor.tools.UI.Params;
using Soneta.Business;
using Soneta.Business.UI;
using Soneta.Core;
using Xunit;

public class ParametryTests
{
    [Fact]
    public void ImportStrukturParamsOtwieraDefinicjePoWyborzeStruktury()
    {
        var parametry = new ImportStrukturParams(new Context(Portal.Sesja(out _, out _)));
        var odswiezono = 0;
        parametry.Changed += (sender, e) => odswiezono++;
        // Before a structure is chosen, the definition list is read-only and gives null instead of
        // items.
        Assert.True(parametry.IsReadOnlyDefinicja());
        Assert.Null(parametry.GetListDefinicja());

        var struktura = new StrukturaOrganizacyjna { DefinicjeElementów = { new("Dział"), new("Zespół") } };
        parametry.Struktura = struktura;
        // Setting Struktura raises Changed exactly once, which is what makes the host refresh the
        // form.
        Assert.Equal(1, odswiezono);
        Assert.False(parametry.IsReadOnlyDefinicja());
        // Assert.Same shows the list is the structure's own collection, not a copy.
        Assert.Same(struktura.DefinicjeElementów, parametry.GetListDefinicja());

        parametry.Plik = Path.Combine(Path.GetTempPath(), "import", "struktura.xlsx");
        // The picker opens in the folder of the file already chosen.
        Assert.Equal(Path.Combine(Path.GetTempPath(), "import"), ((FileDialogInfo)parametry.GetListPlik()).InitialDirectory);
    }

    [Fact]
    public void WidacStruktureTylkoDlaRefHistStru()
    {
        var parametry = new ImportCechyWorkerReferencyjnejParams(new Context(Portal.Sesja(out _, out _)));
        // Every value of TypCechy is tried, so a member added to the enum is checked as well.
        foreach (var typCechy in Enum.GetValues<TypCechy>())
        {
            parametry.TypCechy = typCechy;
            Assert.Equal(typCechy == TypCechy.RefHistStru, parametry.Widac());
        }
    }

    [Fact]
    public void PlikParamsOtwieraKatalogKH()
    {
        var session = Portal.Sesja(out _, out _);
        var plik = (FileDialogInfo)new PlikParams(new Context(session)).GetListPlik();

        // The picker opens in the KH folder beside the database file, which the stub's
        // GetDataDirectory creates.
        Assert.Equal(Path.Combine(Path.GetDirectoryName(session.Login.Database.Path), "KH"), plik.InitialDirectory);
    }
}
