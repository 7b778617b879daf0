// Stand-in for enova365 (Soneta.Types): dates, periods, downloads and captions.
using System;
using System.Globalization;
using System.IO;

namespace Soneta.Types
{
    public readonly record struct Date(DateTime Value) : IFormattable
    {
        public Date(int year, int month, int day) : this(new DateTime(year, month, day)) { }
        public static Date Today => new Date(DateTime.Today);
        public Date AddYears(int years) => new Date(Value.AddYears(years));
        public Date FirstDayYear() => new Date(Value.Year, 1, 1);
        public string ToString(string format) => ToString(format, CultureInfo.InvariantCulture);
        public string ToString(string format, IFormatProvider provider) => Value.ToString(format ?? "yyyy-MM-dd", provider);
        public override string ToString() => ToString(null);
    }

    /// <summary>
    /// This stub carries only From, unlike enova365's FromTo, which also has To.
    /// </summary>
    public readonly record struct FromTo(Date From);

    // A file that the host sends to the browser.
    public class NamedStream(string name, Func<Stream> open)
    {
        public string Name => name;
        public int RecordID { get; set; }
        public int RecordStamp { get; set; }
        public Stream Open() => open();
    }

    public class CaptionAttribute(string caption) : Attribute
    {
        public string Caption => caption;
    }
}
