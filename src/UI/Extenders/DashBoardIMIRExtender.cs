/*
 * Backs a dashboard panel for the logged-in web user's Pracownik: it finds that Pracownik's
 * non-monthly RMUA declarations of type RMUAF whose period starts on the first day of the previous
 * year. Their attachments decide whether a download is offered, and the first attachment found is
 * served as a NamedStream. Serving it also writes first and last download dates into the Features
 * table with raw SQL on a separate connection, under a lock shared by all instances. The Pracownik
 * is resolved lazily from the session's web user and cached, so Session must be set before any
 * member is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Soneta.Business;
using Soneta.Kadry;
using Soneta.KadryPlace;
using Soneta.Types;
using Soneta.Core;
using Soneta.Deklaracje;
using Soneta.Deklaracje.ZUS;
using Soneta.Business.Db;
using Soneta.Business.App;
using Soneta.Business.UI;
using dorbenor.tools.UI.Properties;

namespace dorbenor.tools.UI.Extenders
{
    public class DashBoardIMIRExtender
    {
        /// <summary>
        /// Cache for the Pracownik getter; it stays null while the web user's host is not a
        /// Pracownik, so the lookup is retried on every read.
        /// </summary>
        private Pracownik pracownik;
        /// <summary>
        /// Static, so within this process two concurrent UstawCzasPobrania calls cannot both see a
        /// count of zero and both insert the same feature row.
        /// </summary>
        private static readonly object lockobject = new object();

        /// <summary>
        /// Returns the first attachment of the first declaration that has any attachment, after
        /// stamping download dates on that declaration; later declarations and attachments are
        /// ignored, and null comes back when no declaration has one.
        /// </summary>
        private NamedStream AktualizujIZapiszIMIR(List<RMUA> list, bool CzyKorekta)
        {
            foreach (var dek in list)
            {
                foreach (var attachment in dek.Attachments)
                {
                    // Dates are written when the stream is handed out, before its content is
                    // produced.
                    UstawCzasPobrania(dek);

                    // The delegate defers SaveToStream until the stream is read; RecordID and
                    // RecordStamp identify the source attachment row.
                    return new NamedStream(attachment.Name, () => attachment.SaveToStream())
                    {
                        RecordID = attachment.ID,
                        RecordStamp = attachment.Stamp
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same test as AktualizujIZapiszIMIR, so for the same list a true result means a
        /// stream would be returned; an empty list gives false.
        /// </summary>
        private static bool CzyPokazywacIMIR(List<RMUA> list, bool czyKorekta)
        {
            foreach (var dek in list)
            {
                foreach (var attachment in dek.Attachments)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The database filter covers only Typ and Podmiot; the period and monthly checks are
        /// applied in memory, and each row of the view is cast to RMUA by the foreach.
        /// </summary>
        private static List<RMUA> ListaDeklaracjiRMUA(Session Session, Pracownik Pracownik, TypDeklaracji typ)
        {
            List<RMUA> result = new List<RMUA>();
            DeklaracjeModule moduleDek = DeklaracjeModule.GetInstance(Session);
            RowCondition condition = new FieldCondition.Equal("Typ", typ);
            condition = condition & new FieldCondition.Equal("Podmiot", Pracownik);

            foreach (RMUA dek in moduleDek.Deklaracje.WgDefinicja[condition].CreateView())
            {
                if (!dek.IsDeklaracjaMiesieczna)
                {
                    // Exact equality, so only periods starting on the first day of the year before
                    // the current one are kept.
                    if (dek.Okres.From == Date.Today.AddYears(-1).FirstDayYear())
                        result.Add(dek);
                }
            }
            return result;
        }

        /// <summary>
        /// Each call re-runs the query; a null result means there is nothing to download.
        /// </summary>
        public NamedStream SaveFileIMIR()
        {
            List<RMUA> list = ListaDeklaracjiRMUA(Session, Pracownik, TypDeklaracji.RMUAF);
            return AktualizujIZapiszIMIR(list, false);
        }

        /// <summary>
        /// Keeps two Features rows per declaration, keyed by its ID and ParentType 'Deklaracje':
        /// PierwszePobranie is inserted on the first download and then left alone, while
        /// OstatniePobranie is inserted or overwritten with today's date each time. Both DataKey
        /// and Data hold the date as yyyy-MM-dd.
        /// </summary>
        private void UstawCzasPobrania(Deklaracja dek)
        {
            lock (lockobject)
            {
                using (Connection conn = Session.Login.Database.OpenConnection())
                {
                    if ((int)conn.ExecuteCommand(ExecuteMode.ExecuteScalar,
                        $"Select COUNT(*) from Features where Parent = {dek.ID} and ParentType = 'Deklaracje' and Name = 'PierwszePobranie';") == 0)
                        conn.ExecuteCommand(ExecuteMode.ExecuteNonQuery,
                        $"insert into Features (Parent, ParentType, Name,Lp, DataKey, Data) values ({dek.ID},'Deklaracje', 'PierwszePobranie',0, '{Date.Today.ToString("yyyy-MM-dd")}','{Date.Today.ToString("yyyy-MM-dd")}');");
                    // Update when the row exists, otherwise insert, so at most one
                    // OstatniePobranie row per declaration is created by this code.
                    if ((int)conn.ExecuteCommand(ExecuteMode.ExecuteScalar,
                        $"Select COUNT(*) from Features where Parent = {dek.ID} and ParentType = 'Deklaracje' and Name = 'OstatniePobranie';") > 0)
                        conn.ExecuteCommand(ExecuteMode.ExecuteNonQuery,
                        $"Update Features set DataKey = '{Date.Today.ToString("yyyy-MM-dd")}', Data = '{Date.Today.ToString("yyyy-MM-dd")}' Where Parent = {dek.ID} and ParentType = 'Deklaracje' and Name = 'OstatniePobranie'");
                    else
                        conn.ExecuteCommand(ExecuteMode.ExecuteNonQuery,
                        $"insert into Features (Parent, ParentType, Name,Lp, DataKey, Data) values ({dek.ID},'Deklaracje', 'OstatniePobranie',0, '{Date.Today.ToString("yyyy-MM-dd")}','{Date.Today.ToString("yyyy-MM-dd")}');");
                }
            }
        }


        public DataForm DataForm { get; private set; }
        /// <summary>
        /// Every other member reads Session, so it must be assigned before use.
        /// </summary>
        [Context] public Session Session { get; set; }


        /// <summary>
        /// True exactly when IsVisibleIMIR is false; each read runs the declaration query again.
        /// </summary>
        public bool CzyWyswietlacKomunikat
        {
            get { return !IsVisibleIMIR; }
        }

        public bool IsVisible
        {
            get { return true; }
        }

        public bool IsVisibleIMIR
        {
            // Queries the same type, Pracownik and period as SaveFileIMIR.
            get { return CzyPokazywacIMIR(ListaDeklaracjiRMUA(Session, Pracownik, TypDeklaracji.RMUAF), false); }
        }

        public string PobierzAktualne
        {
            get
            {
                // Uses the current year minus one, matching the period in ListaDeklaracjiRMUA; in
                // year Y the title shows Y-1.
                return String.Format(Strings.pobierzTitleIMIR, DateTime.Now.AddYears(-1).Year);
            }
        }
        private Pracownik Pracownik
        {
            get
            {
                if (pracownik == null)
                {
                    var km = KadryModule.GetInstance(Session);
                    var user = Session.Login.WebUserInstance;
                    // The host must be a Pracownik or a subtype, and the record is then fetched by
                    // the host's ID.
                    if (user != null && typeof(Pracownik).IsAssignableFrom(user.HostType))
                        pracownik = km.Pracownicy[user.Host.ID];
                }
                return pracownik;
            }
        }
        /// <summary>
        /// Pobierz, IMIR and BRAKDEK return resource strings looked up in the current resource
        /// culture.
        /// </summary>
        public string Pobierz
        {
            get { return Strings.PobierzIMIR; }
        }
        public string IMIR
        {
            get { return Strings.IMIR; }
        }
        public string BRAKDEK
        {
            get { return Strings.brakDek; }
        }
    }
}
