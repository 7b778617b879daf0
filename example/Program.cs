// The start: does enova365's part for the add-on. It fills a stand-in session, logs each employee in to the portal,
// creates each extender (filling its [Context] Session) and each parameter class (with a Context),
// calls their public members and prints what comes back.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using dorbenor.tools.UI.Enums;
using dorbenor.tools.UI.Extenders;
using dorbenor.tools.UI.Params;
using Soneta.Business;
using Soneta.Business.App;
using Soneta.Business.UI;
using Soneta.Core;
using Soneta.Kadry;
using Soneta.Types;

// Runs the add-on's code against one session built in a fresh temporary folder, in three passes.
// For each employee, the login's web user is switched to that employee, and every add-on type with
// a property marked ContextAttribute is instantiated and printed. Next, the Features table is read
// straight from the database. Last, every ContextBase subclass is created with a Context and
// printed, and two parameter classes are changed between printouts. Pokaz prints an object's
// properties and method results, and Tekst renders each value recursively.
var folder = Directory.CreateTempSubdirectory("dorbenor").FullName;
var session = Przyklad.Sesja(folder);
var dodatek = typeof(DashBoardPITExtender).Assembly;

foreach (var pracownik in session.Rows.OfType<Pracownik>())
{
    // Extenders are created after this assignment, so each employee's set is built while that
    // employee is the session's web user.
    session.Login.WebUserInstance = pracownik.WebUser;
    Console.WriteLine($"==== {pracownik} zalogowany: {pracownik.WebUser.UICulture}, operator {pracownik.WebUser.Operator.Kod}");
    // The assembly is scanned again for each employee; a type qualifies if any of its public
    // properties carries ContextAttribute.
    foreach (var typ in dodatek.GetTypes().Where(t => t.GetProperties().Any(p => p.IsDefined(typeof(ContextAttribute)))))
        Pokaz(Przyklad.Extender(typ, session));
    Console.WriteLine($"GetJezykPracownika = {DashboardKlauzulaPrywatnosciExtender.GetJezykPracownika(pracownik)}");
}

using (var connection = session.Login.Database.OpenConnection())
    Console.WriteLine("==== Features (Parent ParentType Name Data):\n" + connection.ExecuteCommand(ExecuteMode.ExecuteScalar,
        "select group_concat(Parent || ' ' || ParentType || ' ' || Name || ' ' || Data, char(10)) from Features"));

Console.WriteLine("==== Parametry");
foreach (var typ in dodatek.GetTypes().Where(t => t.IsSubclassOf(typeof(ContextBase))))
{
    // The type must have a public constructor taking a Context, otherwise CreateInstance throws.
    var parametry = (ContextBase)Activator.CreateInstance(typ, new Context(session));
    // The handler is subscribed before Pokaz, so a change raised while properties are read or
    // methods are invoked appears in the output.
    parametry.Changed += (sender, e) => Console.WriteLine("  (formularz odświeżony)");
    Pokaz(parametry);
    if (parametry is ImportStrukturParams struktura)
    {
        // Each assignment is followed by a printout, so the output shows the state with only the
        // structure set, then with the file path as well.
        struktura.Struktura = new StrukturaOrganizacyjna { DefinicjeElementów = { new("Dział"), new("Zespół") } };
        Pokaz(struktura);
        struktura.Plik = Path.Combine(folder, "import", "struktura.xlsx");
        Pokaz(struktura);
    }
    if (parametry is ImportCechyWorkerReferencyjnejParams cechy)
        foreach (var typCechy in Enum.GetValues<TypCechy>())
        {
            cechy.TypCechy = typCechy;
            Console.WriteLine($"  Widac() dla {Tekst(typCechy)} = {cechy.Widac()}");
        }
}

// Inherited methods, methods with parameters and accessors are skipped. An exception from an
// invoked method arrives wrapped in TargetInvocationException and ends the run.
static void Pokaz(object obiekt)
{
    Console.WriteLine($"-- {obiekt.GetType().Name}");
    foreach (var property in obiekt.GetType().GetProperties().Where(p => p.Name != "Session"))
        Console.WriteLine($"  {property.Name} = {Tekst(property.GetValue(obiekt))}");
    foreach (var metoda in obiekt.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
        .Where(m => !m.IsSpecialName && m.GetParameters().Length == 0))
    {
        var wynik = metoda.Invoke(obiekt, null);
        // Only a null NamedStream gets this wording; other nulls print as null.
        Console.WriteLine($"  {metoda.Name}() = {(wynik == null && metoda.ReturnType == typeof(NamedStream) ? "brak pliku do pobrania" : Tekst(wynik))}");
    }
}

// The order of the arms matters: string and NamedStream come before IEnumerable, because a string
// would otherwise print as a list of characters. An enum prints as its name plus its Caption, with
// empty parentheses when it has none.
static string Tekst(object o) => o switch
{
    null => "null",
    string s => $"\"{s}\"",
    NamedStream plik => $"pobrano {plik.Name}, {plik.Open().Length} B",
    Enum e => $"{e} ({e.GetType().GetField(e.ToString()).GetCustomAttribute<CaptionAttribute>()?.Caption})",
    FileDialogInfo f => string.Join(", ", f.GetType().GetProperties().Select(p => $"{p.Name}: {Tekst(p.GetValue(f))}")),
    IEnumerable lista => "[" + string.Join(", ", lista.Cast<object>().Select(Tekst)) + "]",
    _ => o.ToString()
};
