// Stand-in for enova365 (Soneta.Core): the Polish culture, the data directories and the organisational structures.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Soneta.Business;

namespace Soneta.Core
{
    public static class CoreTools
    {
        public static CultureInfo CulturePL => CultureInfo.GetCultureInfo("pl-PL");
    }

    public static class Tools
    {
        // The folder of that name beside the database file.
        public static string GetDataDirectory(ISessionable module, string name) =>
            Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(module.Session.Login.Database.Path)), name)).FullName;
    }

    public class StrukturaOrganizacyjna
    {
        public List<DefinicjaElementuStrukturyOrganizacyjnej> DefinicjeElementów { get; } = new List<DefinicjaElementuStrukturyOrganizacyjnej>();
    }

    public record DefinicjaElementuStrukturyOrganizacyjnej(string Nazwa);
}
