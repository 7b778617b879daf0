// Stand-in for enova365 (Soneta.Business.AppServices, Soneta.Web.Business.Extenders, Soneta.Tools): the configuration root's features.
using System.Collections.Generic;
using Soneta.Business;
using Soneta.Tools;
using Soneta.Web.Business.Extenders;

namespace Soneta.Business.AppServices
{
    public static class StaticsBusinessModule
    {
        public static BusinessModule GetBusiness(ISessionable sessionable) => new BusinessModule(sessionable.Session);
    }

    public class BusinessModule(Session session)
    {
        public CfgNodes CfgNodes => new CfgNodes(session);
    }
}

namespace Soneta.Web.Business.Extenders
{
    public class CfgNodes(Session session)
    {
        public CfgNode Root => new CfgNode(session);
    }

    public class CfgNode(Session session)
    {
        public FeatureCollection Features => new FeatureCollection(session);
    }
}

namespace Soneta.Tools
{
    public class FeatureCollection(Session session)
    {
        // The feature's value, null where it is not set.
        public string GetString(string name) => session.Features.GetValueOrDefault(name);
    }
}
