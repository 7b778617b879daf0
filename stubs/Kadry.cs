// Stand-in for enova365 (Soneta.Kadry, Soneta.KadryPlace): the employees the session holds.
using System.Linq;
using Soneta.Business;
using Soneta.Kadry;
using Soneta.KadryPlace;
using Soneta.Web.Business;

namespace Soneta.Kadry
{
    public class KadryModule(Session session) : ISessionable
    {
        public static KadryModule GetInstance(ISessionable sessionable) => new KadryModule(sessionable.Session);
        public Session Session => session;
        public PracownikTable Pracownicy => new PracownikTable(session);
    }

    public class Pracownik : Row
    {
        // The employee's account on the web portal.
        public WebUser WebUser { get; set; }
    }
}

namespace Soneta.KadryPlace
{
    public class PracownikTable(Session session)
    {
        public Pracownik this[int id] => session.Rows.OfType<Pracownik>().FirstOrDefault(p => p.ID == id);
    }
}
