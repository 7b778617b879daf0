/*
 * Two dashboard extenders whose Session is injected through the Context attribute, and each
 * resolves and caches the employee linked to the logged-in web user. DashBoardPITExtender queries
 * that employee's PIT-11 and PIT-8C declarations for the previous year and turns the results into
 * visibility flags for the download buttons. Its download methods return the first attachment of
 * the newest matching declaration and record first and last download dates as Features rows
 * through raw SQL. DokDashboardDorbenorExtender serves user-manual PDFs from global attachments,
 * picking the Polish or English file by the employee's UI culture, and shows sections by licence
 * and operator code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Soneta.Business;
using Soneta.Business.Db;
using Soneta.Business.UI;
using Soneta.Core;
using Soneta.Deklaracje;
using Soneta.Deklaracje.ZUS;
using Soneta.Kadry;
using Soneta.Tools;
using Soneta.Types;
using Soneta.Web.Business.Workers;
using App = Soneta.Business.App;
using dorbenor.tools.UI.Properties;


namespace dorbenor.tools.UI.Extenders
{
    /// <summary>
    /// Each visibility property here re-runs the declaration query, so every read of one costs a
    /// database query.
    /// </summary>
    public class DashBoardPITExtender
    {
        /// <summary>
        /// Filled by the Pracownik property on the first successful lookup; while no employee is
        /// linked it stays null and the lookup repeats on each access.
        /// </summary>
        Pracownik pracownik;

        /// <summary>
        /// Must be set before any member is used, since every query and the raw connection in
        /// UstawCzasPobrania go through it.
        /// </summary>
        [Context]
        public Session Session { get; set; }

        /// <summary>
        /// Walks the list in its given order (newest ID first) and takes the first declaration that
        /// matches the filter and has an attachment. Without a correction that is a declaration
        /// with no DeklaracjaKorygowana, with a correction one that has it. Example: IDs 12
        /// (correction, attached) and 9 (original, attached) with CzyKorekta false give the stream
        /// of 9. Returns null if nothing matches.
        /// </summary>
        private NamedStream AktualizujIZapisz(List<Deklaracja> st, bool CzyKorekta)
        {
            foreach (var item in st)
            {
                if (CzyKorekta == false)
                {
                    if (item.DeklaracjaKorygowana == null)
                    {
                        foreach (Attachment element in item.Attachments)
                        {
                            // Download dates are stored before the stream is built; the content
                            // itself is read later, when the consumer invokes the SaveToStream
                            // delegate.
                            UstawCzasPobrania(item);
                            // Returning inside the loop means only the first attachment of the
                            // chosen declaration is ever served.
                            return new NamedStream(element.Name, () => element.SaveToStream())
                            {
                                RecordID = element.ID,
                                RecordStamp = element.Stamp,
                            };
                        }
                    }
                }
                else
                {
                    if (item.DeklaracjaKorygowana != null)
                    {
                        foreach (Attachment element in item.Attachments)
                        {
                            UstawCzasPobrania(item);
                            return new NamedStream(element.Name, () => element.SaveToStream())
                            {
                                RecordID = element.ID,
                                RecordStamp = element.Stamp,
                            };
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Applies the same selection as AktualizujIZapisz without side effects, so on the same
        /// data a visible button means the download returns a stream. A declaration with no
        /// attachments does not count, because the inner loop body never runs.
        /// </summary>
        private static bool CzyPokazywac(List<Deklaracja> st, bool czyKorekta)
        {
            foreach (var item in st)
            {
                if (czyKorekta == false)
                {
                    if (item.DeklaracjaKorygowana == null)
                    {
                        foreach (Attachment element in item.Attachments)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    if (item.DeklaracjaKorygowana != null)
                    {                      
                        foreach (Attachment element in item.Attachments)
                        {
                            return true;
                        }
                        
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as any item in the list has at least one attachment; an empty list gives
        /// false.
        /// </summary>
        private static bool CzyPokazywacIMIR(List<RMUA> list, bool czyKorekta)
        {
            foreach (var item in list)
            {
                
                foreach (Attachment element in item.Attachments)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the condition on declaration type, the employee as Podmiot and the period start,
        /// then returns the matches sorted by ID descending.
        /// </summary>
        private static List<Deklaracja> ListaDeklaracji(Session Session, Pracownik Pracownik, TypDeklaracji typ)
        {
            DeklaracjeModule daneDeklaracje = DeklaracjeModule.GetInstance(Session);
            RowCondition cond = new FieldCondition.Equal("Typ", typ);
            cond &= new FieldCondition.Equal("Podmiot", Pracownik);
            // Only periods starting exactly on this date match: at any day of year Y,
            // Today.AddYears(-1) lies in Y-1 and FirstDayYear moves it to the start of Y-1.
            cond &= new FieldCondition.Equal("Okres.From", Date.Today.AddYears(-1).FirstDayYear());

            // Sorting by ID descending puts the newest declaration first, which is what
            // AktualizujIZapisz and CzyPokazywac return on.
            return daneDeklaracje.Deklaracje.WgDefinicja[cond].CreateView().Cast<Deklaracja>().ToList().OrderByDescending(x => x.ID).ToList();
        }

        /// <summary>
        /// Static, so one lock is shared by all instances in the process and serialises the
        /// check-then-insert steps in UstawCzasPobrania.
        /// </summary>
        private static readonly object lockobject = new object();
        /// <summary>
        /// Each of the four download methods pairs a declaration type with the correction flag and
        /// returns null when nothing qualifies.
        /// </summary>
        public NamedStream SaveFilePit11()
        {
            List<Deklaracja> dekList = ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_11);

            return AktualizujIZapisz(dekList, CzyKorekta: false);
        }

        public NamedStream SaveFilePit11Korekta()
        {
            List<Deklaracja> dekList = ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_11);

            return AktualizujIZapisz(dekList, CzyKorekta: true);
        }

        public NamedStream SaveFilePit8c()
        {
            List<Deklaracja> dekList = ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_8C);

            return AktualizujIZapisz(dekList, CzyKorekta: false);
        }

        public NamedStream SaveFilePit8cKorekta()
        {
            List<Deklaracja> dekList = ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_8C);

            return AktualizujIZapisz(dekList, CzyKorekta: true);
        }

        public DataForm DataForm { get; private set; }

        public bool IsVisible => true;
        public bool IsVisiblePit11 => CzyPokazywac(ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_11), czyKorekta: false);
        public bool IsVisiblePit11Korekta => CzyPokazywac(ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_11), czyKorekta: true);
        public bool IsVisiblePit8c => CzyPokazywac(ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_8C), czyKorekta: false);
        public bool IsVisiblePit8cKorekta => CzyPokazywac(ListaDeklaracji(this.Session, this.Pracownik, TypDeklaracji.PIT_8C), czyKorekta: true);
        /// <summary>
        /// True only when all four buttons are hidden, i.e. nothing can be downloaded; evaluating
        /// it runs four queries.
        /// </summary>
        public bool CzyWyswietlacKomunikat => (!this.IsVisiblePit11) && (!this.IsVisiblePit11Korekta) && (!this.IsVisiblePit8c) && (!this.IsVisiblePit8cKorekta);

        public string PobierzAktualne
        {
            get
            {
                // Formats the title with last year's number, the same year ListaDeklaracji filters
                // on.
                return string.Format(Strings.pobierzTitle, DateTime.Now.AddYears(-1).Year);

            }
        }

        /// <summary>
        /// Resolves the employee only when the web user's host type is Pracownik or derives from
        /// it, looking it up by the host's ID; otherwise it returns null without caching.
        /// </summary>
        private Pracownik Pracownik
        {
            get
            {
                if (this.pracownik != null)
                    return this.pracownik;
                KadryModule instance = KadryModule.GetInstance(this.Session);
                IWebUser webUserInstance = this.Session.Login.WebUserInstance;
                if (webUserInstance != null && typeof(Pracownik).IsAssignableFrom(webUserInstance.HostType))
                    this.pracownik = instance.Pracownicy[webUserInstance.Host.ID];
                return this.pracownik;
            }
        }
        public string PobierzPit11 => Strings.pobierzPit11;
        public string PobierzPit11Kor => Strings.pobierzPit11Kor;
        public string IMIR => Strings.IMIR;
        public string BRAKDEK => Strings.brakDek;
        public string PIT8C => Strings.PIT8C;

        /// <summary>
        /// Stores download dates as Features rows of the declaration through its own connection
        /// from Login.Database, not through Session objects. Today's date goes into both DataKey
        /// and Data as yyyy-MM-dd.
        /// </summary>
        private void UstawCzasPobrania(Deklaracja dek)
        {

            lock (lockobject)
            {
                using (var con = this.Session.Login.Database.OpenConnection(App.DatabaseType.Main))
                {
                    // PierwszePobranie is inserted only when no such row exists, so an existing
                    // row keeps the date of the first download.
                    var pierwszePobranie = (int)con.ExecuteCommand(App.ExecuteMode.ExecuteScalar, $"Select COUNT(*) from Features where Parent = {dek.ID} and ParentType = 'Deklaracje' and Name = 'PierwszePobranie';");
                    if (pierwszePobranie == 0)
                        con.ExecuteCommand(App.ExecuteMode.ExecuteNonQuery, $"insert into Features (Parent, ParentType, Name,Lp, DataKey, Data) values ({dek.ID},'Deklaracje', 'PierwszePobranie',0, '{Date.Today:yyyy-MM-dd}','{Date.Today:yyyy-MM-dd}');");

                    // OstatniePobranie is updated when present and inserted otherwise, so after
                    // this call it holds today's date.
                    var ostatniePobranie = (int)con.ExecuteCommand(App.ExecuteMode.ExecuteScalar, $"Select COUNT(*) from Features where Parent = {dek.ID} and ParentType = 'Deklaracje' and Name = 'OstatniePobranie';");
                    if (ostatniePobranie > 0)
                    {
                        con.ExecuteCommand(App.ExecuteMode.ExecuteNonQuery, $"Update Features set DataKey = '{Date.Today:yyyy-MM-dd}', Data = '{Date.Today:yyyy-MM-dd}' Where Parent = {dek.ID} and ParentType = 'Deklaracje' and Name = 'OstatniePobranie'");
                    }
                    else
                    {
                        con.ExecuteCommand(App.ExecuteMode.ExecuteNonQuery, $"insert into Features (Parent, ParentType, Name,Lp, DataKey, Data) values ({dek.ID},'Deklaracje', 'OstatniePobranie',0, '{Date.Today:yyyy-MM-dd}','{Date.Today:yyyy-MM-dd}');");
                    }
                }

            }
        }

    }


    /// <summary>
    /// Serves manual PDFs stored as global attachments and decides which dashboard sections the
    /// logged-in employee sees.
    /// </summary>
    public class DokDashboardDorbenorExtender
    {
        Pracownik pracownik;

        [Context]
        public Session Session { get; set; }

        public string Dok => Strings.Dok;
        public string ButtonEE => Strings.ButtonEE;
        public string ButtonI => Strings.ButtonI;
        public string ButtonLM => Strings.ButtonLM;
        public string Pobierz => Strings.Pobierz; 

        public bool IsVisible => true;
        /// <summary>
        /// Manager section follows the LicencjaPKN flag computed for the current employee.
        /// </summary>
        public bool IsVisibleKiero => new PracownikWebUserInfoWorker { Pracownik = Pracownik }.LicencjaPKN;
        /// <summary>
        /// IsVisibleEmply and IsVisibleIntern are complements, so exactly one of the two sections
        /// is shown.
        /// </summary>
        public bool IsVisibleEmply => !IsIntern();
        public bool IsVisibleIntern => IsIntern();

        
        //Czy operator w Enovie ma Kod UBScontractor/PWCintern
        public bool IsIntern()
        {
            var pracownikWeb = new PracownikWebUserInfoWorker { Pracownik = Pracownik };
            // List.Contains uses default string equality, so the operator code must match one of
            // these exactly, including case.
            List<String> codeOperator = new List<string>() { "UBScontractor", "PWCintern" };
            if (codeOperator.Contains(pracownikWeb.OperatorEnova.Kod))
                return true;
            return false;
        }

        /// <summary>
        /// Each download resolves a file name from culture and rights, then fetches the global
        /// attachment with that name.
        /// </summary>
        public NamedStream PobierzPlikLM()
        {
            return PobierzPlik(JakiZalacznikLM(Pracownik));
        }

        public NamedStream PobierzPlikEE()
        {
            return PobierzPlik(JakiZalacznikEE(Pracownik));
        }

        public NamedStream PobierzPlikI()
        {
            return PobierzPlik(JakiZalacznikI(Pracownik));
        }

        /// <summary>
        /// Same lazy lookup as in DashBoardPITExtender, but public here.
        /// </summary>
        public Pracownik Pracownik
        {
            get
            {
                if (this.pracownik != null)
                    return this.pracownik;

                KadryModule instance = KadryModule.GetInstance(Session);

                // Pobrania pracownika powiązanego z bieżącym zalogowanym użytkownikiem.

                IWebUser webUserInstance = this.Session.Login.WebUserInstance;
                if (webUserInstance != null && typeof(Pracownik).IsAssignableFrom(webUserInstance.HostType))
                    this.pracownik = instance.Pracownicy[webUserInstance.Host.ID];

                return this.pracownik;
            }
        }

        /// <summary>
        /// Returns the first global attachment whose name equals the argument exactly, or null when
        /// none does.
        /// </summary>
        private NamedStream PobierzPlik(String name)
        {
            Attachment zal = Session.Global.Attachments.Cast<Attachment>().FirstOrDefault(x => x.Name == name);
            if (zal != null)
            {
                return new NamedStream(zal.Name, () => zal.SaveToStream())
                {
                    RecordID = zal.ID,
                    RecordStamp = zal.Stamp,
                };
            }
            return null;
        }

        /// <summary>
        /// Picks the Polish manual when the employee's UI culture equals CoreTools.CulturePL and
        /// the English one otherwise, returning the name only if that attachment exists.
        /// </summary>
        private string JakiZalacznikEE(Pracownik pracownik)
        {
            foreach (var item in Session.Global.Attachments.Cast<Attachment>())
            {
                if (new PracownikWebUserInfoWorker { Pracownik = pracownik }.UICulture == CoreTools.CulturePL)
                {
                    if (item.Name == "Instrukcja użytkownika_Portal pracownika.pdf")
                    {
                        return item.Name;
                    }
                }
                else
                {
                    if (item.Name == "User manual_Employee Dashboard.pdf")
                    {
                        return item.Name;
                    }
                }
            }

            return "";
        }

        private string JakiZalacznikI(Pracownik pracownik)
        {
            foreach (var item in Session.Global.Attachments.Cast<Attachment>())
            {
                if (new PracownikWebUserInfoWorker { Pracownik = pracownik }.UICulture == CoreTools.CulturePL)
                {
                    if (item.Name == "Instrukcja użytkownika_Portal zleniobiorcy.pdf")
                    {
                        return item.Name;
                    }
                }
                else
                {
                    if (item.Name == "User manual_Intern Dashboard.pdf")
                    {
                        return item.Name;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Also requires LicencjaPKN, so without the licence the result is the empty string
        /// whatever attachments exist.
        /// </summary>
        private string JakiZalacznikLM(Pracownik pracownik)
        {
            foreach (var item in Session.Global.Attachments.Cast<Attachment>())
            {
                PracownikWebUserInfoWorker workerPolski = new PracownikWebUserInfoWorker { Pracownik = pracownik };
                if (workerPolski.UICulture == CoreTools.CulturePL)
                {
                    if (item.Name == "Instrukcja użytkownika_Portal kierownika.pdf" && workerPolski.LicencjaPKN == true)
                    {
                        return item.Name;
                    }
                }
                else
                {
                    if (item.Name == "User manual_Manager Dashboard.pdf" && workerPolski.LicencjaPKN == true)
                    {
                        return item.Name;
                    }
                }
            }
            return "";
        }
    }

}
