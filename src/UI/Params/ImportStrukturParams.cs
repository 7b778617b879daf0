/*
 * Collects the parameters for importing from an Excel file into a StrukturaOrganizacyjna: the
 * target Struktura, a required Definicja chosen from that structure, the file path and a
 * WyczyscPrzedAktualizacja flag. Priority attributes rank Struktura 1, Definicja 2, Plik 3 and the
 * flag 4. Definicja stays read-only and has no choice list until Struktura is set.
 */
using Soneta.Business;
using dorbenor.tools.UI.Enums;
using System;
using Soneta.Core;
using Soneta.Business.UI;
using Soneta.Tools;
using Soneta.Types;
using System.IO;

namespace dorbenor.tools.UI.Params
{
    public class ImportStrukturParams : ContextBase
    {
        public ImportStrukturParams(Context context) : base(context)
        {
        }

        [Priority(3)] 
        public String Plik { get; set; } 
        [Priority(2)] 
        [Caption("Definicja")] 
        [Required]
        public DefinicjaElementuStrukturyOrganizacyjnej Definicja { get; set; }

        private StrukturaOrganizacyjna _struktura;
        [Priority(1)]
        public StrukturaOrganizacyjna Struktura
        {
            get
            {
                return _struktura;
            }
            // Raises OnChanged after storing, so that a bound form can re-evaluate
            // GetListDefinicja and IsReadOnlyDefinicja for the new structure.
            set
            {
                _struktura = value;
                OnChanged();
            }
        }

        [Priority(4)]
        [Caption("Usuń zawartość")] 
        public bool WyczyscPrzedAktualizacja { get; set; }

        #region ProviderEvents

        public object GetListDefinicja()
        {
            // Returns null while no structure is chosen.
            return Struktura?.DefinicjeElementów;
        }

        public bool IsReadOnlyDefinicja()
        {
            return Struktura == null;
        }

        public object GetListPlik()
        {
            var result = new FileDialogInfo
            {
                Title = "Wybierz plik",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                Filter = "Excell File | *.xlsx; *,xlsx"
            };

            // Reopening the dialog starts in the folder of the file chosen before; for example,
            // Plik "D:\data\a.xlsx" gives "D:\data".
            if (!string.IsNullOrEmpty(Plik))
            {
                result.InitialDirectory = Path.GetDirectoryName(Plik);
            }
            
            return result;
        }
        #endregion
    }
}
