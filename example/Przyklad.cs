/*
 * Builds a session over a database file in the given folder. It holds two employees with web
 * users, a set of declarations for the first employee, four attachments without a parent and three
 * features. Dodaj gives every row it adds one PDF-like attachment. Extender creates a new instance
 * and assigns the session to each of its [Context] properties.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Soneta.Business;
using Soneta.Business.App;
using Soneta.Business.Db;
using Soneta.Deklaracje;
using Soneta.Deklaracje.ZUS;
using Soneta.Kadry;
using Soneta.Types;
using Soneta.Web.Business;

// The stand-in session that the start and the tests run on: a Polish employee with last year's declarations,
// an English intern with none, the user manuals as global attachments and the privacy clause's features.
public static class Przyklad
{
    public static Session Sesja(string folder)
    {
        var session = new Session(new Login(new Database(Path.Combine(folder, "enova.db"))));
        // Only this first employee, with Polish culture, receives declarations below; the second
        // call's result is not kept.
        var pracownik = Pracownik(session, "pl-PL", "Kadry");
        Pracownik(session, "en-GB", "PWCintern");

        // If today falls in year N, rok is 1 January of N−1 and y is N−1. All files are named for
        // N−1 except the older PIT-11, which is named for N−2.
        var rok = Date.Today.AddYears(-1).FirstDayYear();
        var y = rok.Value.Year;
        var pit11 = Dodaj(session, new Deklaracja { Typ = TypDeklaracji.PIT_11, Podmiot = pracownik, Okres = new FromTo(rok) }, $"PIT-11 {y}.pdf");
        // A correction reuses the original's period and points to it through DeklaracjaKorygowana;
        // the PIT-8C pair below follows the same pattern.
        Dodaj(session, new Deklaracja { Typ = TypDeklaracji.PIT_11, Podmiot = pracownik, Okres = pit11.Okres, DeklaracjaKorygowana = pit11 }, $"PIT-11 korekta {y}.pdf");
        Dodaj(session, new Deklaracja { Typ = TypDeklaracji.PIT_11, Podmiot = pracownik, Okres = new FromTo(rok.AddYears(-1)) }, $"PIT-11 {y - 1}.pdf");
        var pit8c = Dodaj(session, new Deklaracja { Typ = TypDeklaracji.PIT_8C, Podmiot = pracownik, Okres = pit11.Okres }, $"PIT-8C {y}.pdf");
        Dodaj(session, new Deklaracja { Typ = TypDeklaracji.PIT_8C, Podmiot = pracownik, Okres = pit11.Okres, DeklaracjaKorygowana = pit8c }, $"PIT-8C korekta {y}.pdf");
        // Of the two RMUA rows, only this one is flagged monthly; the other shares the PIT-11
        // period, and its file is named IMIR.
        Dodaj(session, new RMUA { Typ = TypDeklaracji.RMUAF, Podmiot = pracownik, Okres = new FromTo(rok), IsDeklaracjaMiesieczna = true }, $"RMUA 01.{y}.pdf");
        Dodaj(session, new RMUA { Typ = TypDeklaracji.RMUAF, Podmiot = pracownik, Okres = pit11.Okres }, $"IMIR {y}.pdf");

        foreach (var instrukcja in new[] { "Instrukcja użytkownika_Portal pracownika.pdf", "User manual_Employee Dashboard.pdf",
            "Instrukcja użytkownika_Portal zleniobiorcy.pdf", "User manual_Intern Dashboard.pdf" })
            Dodaj<Row>(session, null, instrukcja);

        session.Features["KlauzulaTresc"] = "Administratorem Pani/Pana danych osobowych jest pracodawca.";
        session.Features["KlauzulaTrescEN"] = "Your personal data is processed by your employer.";
        session.Features["KlauzulaLink"] = "https://example.com/klauzula";
        return session;
    }

    // Creates an extender as enova365 does: each property marked [Context] gets the session.
    public static object Extender(Type typ, Session session)
    {
        // The type needs a public parameterless constructor.
        var extender = Activator.CreateInstance(typ);
        foreach (var property in typ.GetProperties().Where(p => p.IsDefined(typeof(ContextAttribute))))
            property.SetValue(extender, session);
        return extender;
    }

    static Pracownik Pracownik(Session session, string culture, string kodOperatora)
    {
        var pracownik = session.Add(new Pracownik());
        // The web user is created after the employee is added and receives that employee in its
        // constructor.
        pracownik.WebUser = new WebUser(pracownik, culture, kodOperatora);
        return pracownik;
    }

    /// <summary>
    /// A null row is not added, but its attachment still is, and null is returned.
    /// </summary>
    public static T Dodaj<T>(Session session, T row, string zalacznik) where T : Row
    {
        if (row != null)
            session.Add(row);
        // The content is the UTF-8 bytes of "%PDF " followed by the name, so each attachment
        // differs and starts like a PDF.
        session.Add(new Attachment { Parent = row, Name = zalacznik, Data = Encoding.UTF8.GetBytes("%PDF " + zalacznik) });
        return row;
    }
}
