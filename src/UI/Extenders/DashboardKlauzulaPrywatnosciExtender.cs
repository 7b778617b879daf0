/*
 * Builds the dashboard privacy clause as HTML. It reads the clause text and link from features of
 * the configuration root node, choosing the Polish or English text key by the web user's culture,
 * and wraps both in a div. The Pracownik is looked up lazily from the session's web user and
 * cached once found.
 */
using System;
using System.Text;
using Soneta.Business;
using Soneta.Kadry;
using Soneta.KadryPlace;
using Soneta.Types;
using Soneta.Core;
using Soneta.Business.UI;
using Soneta.Tools;
using Soneta.Web.Business.Extenders;
using System.Globalization;
using Soneta.Business.Db;
using Soneta.Business.AppServices;
using Soneta.Web.Business.Workers;
using Soneta.App;
using Soneta.Web.Business;

namespace dorbenor.tools.UI.Extenders
{
    public class DashboardKlauzulaPrywatnosciExtender
    {
        /// <summary>
        /// Stays null while the web user's host is not a Pracownik, so the lookup repeats on each
        /// read.
        /// </summary>
        private Pracownik pracownik;
        [Context] public Session Session { get; set; }
        public Pracownik Pracownik
        {
            get
            {
                if (pracownik != null)
                    return pracownik;
                var km = KadryModule.GetInstance(Session);
                var user = Session.Login.WebUserInstance;
                if (user != null && typeof(Pracownik).IsAssignableFrom(user.HostType))
                    pracownik = km.Pracownicy[user.Host.ID];
                return pracownik;
            }
        }

        /// <summary>
        /// The argument is used only to reach its Session and must not be null; the culture comes
        /// from the session's web user host, and CulturePL is returned when there is no web user or
        /// the host is not a Pracownik.
        /// </summary>
        public static CultureInfo GetJezykPracownika(Pracownik pracownik)
        {
            Pracownik pr = pracownik.Session.Login.WebUserInstance?.Host as Pracownik;
            if (pr is Pracownik)
                return new PracownikWebUserInfoWorker()
                {
                    Pracownik = pr
                }.UICulture;
            else return CoreTools.CulturePL;
        }

        public string Tresc
        {
            get
            {
                // Any culture other than CulturePL selects the English text.
                if (GetJezykPracownika(Pracownik).Equals(CoreTools.CulturePL))
                {
                    // A missing feature yields an empty string rather than null.
                    return StaticsBusinessModule.GetBusiness(Session).CfgNodes.Root.Features.GetString("KlauzulaTresc") ?? "";
                }
                else
                    return StaticsBusinessModule.GetBusiness(Session).CfgNodes.Root.Features.GetString("KlauzulaTrescEN") ?? "";
            }
        }
        /// <summary>
        /// The same link is used for every language; a null feature value concatenates as empty,
        /// giving an empty href.
        /// </summary>
        public string LinkPL
        {
            get
            {
                return "<a target=\"_blank\" rel=\"noopener noreferrer\" href=\"" +
                  StaticsBusinessModule.GetBusiness(Session).CfgNodes.Root.Features.GetString("KlauzulaLink") +
                  "\" > LINK </a>";
            }
        }

        public string TrescHtml
        {
            get
            {
                // The text and link are joined by a single space inside one Div.
                return $"<Div>{Tresc} {LinkPL}</Div>";
            }
        }
    }
}
