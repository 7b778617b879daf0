using System;
using System.IO;
using System.Linq;
using Soneta.Business;
using Soneta.Kadry;

// The host's part for a test: the example's session in a folder of its own, an employee logged in,
// and an extender created as enova365 creates it, with its [Context] Session filled.
public static class Portal
{
    public static Session Sesja(out Pracownik polski, out Pracownik angielski)
    {
        // A fresh temp folder per call keeps tests from sharing files.
        var session = Przyklad.Sesja(Directory.CreateTempSubdirectory("dorbenor").FullName);
        // With a single employee both outs hold the same row.
        polski = session.Rows.OfType<Pracownik>().First();
        angielski = session.Rows.OfType<Pracownik>().Last();
        return session;
    }

    public static T Extender<T>(Session session, Pracownik pracownik)
    {
        // Set before the extender is created, so it sees this employee logged in.
        session.Login.WebUserInstance = pracownik.WebUser;
        return (T)Przyklad.Extender(typeof(T), session);
    }
}
