// Stand-in for enova365 (Soneta.Web.Business, Soneta.App): an employee's web account and what the portal knows of it.
using System;
using System.Globalization;
using Soneta.App;
using Soneta.Business;
using Soneta.Kadry;

namespace Soneta.App
{
    public class Operator(string kod)
    {
        public string Kod => kod;
    }
}

namespace Soneta.Web.Business
{
    // The web user: the employee it stands for, its UI culture and the enova365 operator it works as.
    public class WebUser(Pracownik host, string culture, string kodOperatora) : IWebUser
    {
        public IRow Host => host;
        public Type HostType => host.GetType();
        public CultureInfo UICulture => CultureInfo.GetCultureInfo(culture);
        public Operator Operator => new Operator(kodOperatora);
    }
}

namespace Soneta.Web.Business.Workers
{
    public class PracownikWebUserInfoWorker
    {
        public Pracownik Pracownik { get; set; }
        public CultureInfo UICulture => Pracownik.WebUser.UICulture;
        public Operator OperatorEnova => Pracownik.WebUser.Operator;
        // enova365's licence of the manager portal: the stand-in always refuses it.
        public bool LicencjaPKN => false;
    }
}
