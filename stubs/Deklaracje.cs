// Stand-in for enova365 (Soneta.Deklaracje, Soneta.Deklaracje.ZUS): the declarations the session holds.
using System.Collections.Generic;
using System.Linq;
using Soneta.Business;
using Soneta.Business.Db;
using Soneta.Types;

namespace Soneta.Deklaracje
{
    public enum TypDeklaracji { PIT_11, PIT_8C, RMUAF }

    public class DeklaracjeModule(Session session)
    {
        public static DeklaracjeModule GetInstance(ISessionable sessionable) => new DeklaracjeModule(sessionable.Session);
        public DeklaracjaTable Deklaracje => new DeklaracjaTable(session, null);
    }

    public class DeklaracjaTable(Session session, RowCondition condition)
    {
        public DeklaracjaTable WgDefinicja => this;
        public DeklaracjaTable this[RowCondition where] => new DeklaracjaTable(session, where);
        public IEnumerable<Deklaracja> CreateView() => session.Rows.OfType<Deklaracja>().Where(d => condition == null || condition.IsTrue(d));
    }

    public class Deklaracja : Row
    {
        public TypDeklaracji Typ { get; set; }
        public Row Podmiot { get; set; }
        public FromTo Okres { get; set; }
        public Deklaracja DeklaracjaKorygowana { get; set; }
        public IEnumerable<Attachment> Attachments => Session.Global.Attachments.Where(a => a.Parent == this);
    }
}

namespace Soneta.Deklaracje.ZUS
{
    public class RMUA : Deklaracja
    {
        public bool IsDeklaracjaMiesieczna { get; set; }
    }
}
