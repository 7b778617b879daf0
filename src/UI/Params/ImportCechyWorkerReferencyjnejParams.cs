/*
 * Holds the parameters for importing a feature from an Excel file: the path, the TypCechy kind,
 * which defaults to RefHistPrac, and a StrukturaOrganizacyjna that is relevant only for
 * RefHistStru.
 */
using Soneta.Business;
using dorbenor.tools.UI.Enums;
using Soneta.Core;
using Soneta.Kadry;
using Soneta.KadryPlace;
using Soneta.Business.UI;
using Soneta.Types;
using System.IO;

namespace dorbenor.tools.UI.Params
{
    public class ImportCechyWorkerReferencyjnejParams : ContextBase
    {
        public ImportCechyWorkerReferencyjnejParams(Context context) : base(context)
        {
        }
        public string Plik { get; set; } = "";
        public TypCechy TypCechy { get; set; } = TypCechy.RefHistPrac;
        /// <summary>
        /// True only for RefHistStru, so with the default RefHistPrac it returns false.
        /// </summary>
        public bool Widac()
        {
            return TypCechy == TypCechy.RefHistStru;
        }
        public StrukturaOrganizacyjna JakaStruktura { get; set; }
        #region ProviderEvents
        
        public object GetListPlik()
        {
            // Starts the dialog in the data directory resolved for the Kadry module under the "KH"
            // key, made absolute, allows a single file and filters to .xlsx.
            var userDataDir = Soneta.Core.Tools.GetDataDirectory(KadryModule.GetInstance(Session), "KH");

            return new FileDialogInfo()
            {
                Title = "Wybierz plik",
                DefaultExt = ".xml",
                Filter = "Dokument excel (.xlsx)|*.xlsx",
                ForbidMultiSelection = true,
                InitialDirectory = Path.GetFullPath(userDataDir)
            };
        }
        #endregion
    }
}
