/*
 * Holds the parameters for removing and saving declarations: which TypDeklaracjiDoUsuniecia to
 * handle, a date, a target path and a password. GetListSciezka returns a single-file dialog rooted
 * at C:\ with .csv as its default extension.
 */
using Soneta.Business;
using dorbenor.tools.UI.Enums;
using Soneta.Types;
using Soneta.Business.UI;
using System.IO;

namespace dorbenor.tools.UI.Params
{
    public class UsunIZapiszPITParams : ContextBase
    {
        /// <summary>
        /// Presets every field, so a new instance starts with the PIT type, a fixed working folder,
        /// a fixed date and Haslo set to a single space rather than empty.
        /// </summary>
        public UsunIZapiszPITParams(Context context) : base(context)
        {
            this.Haslo = " ";
            this.Sciezka = @"C:\Work\ROBOCZY";
            this.Date = new Soneta.Types.Date(2017, 1, 10);
            TypDeklaracjiDoUsuniecia = TypDeklaracjiDoUsuniecia.PIT;
        }

        public TypDeklaracjiDoUsuniecia TypDeklaracjiDoUsuniecia { get; set; }

        public Date Date { get; set; }
        public string Sciezka { get; set; }
        public string Haslo { get; set; }

        #region ProviderEvents

        public object GetListSciezka()
        {
            return new FileDialogInfo()
            {
                Title = "Wybierz plik",
                DefaultExt = ".csv",
                ForbidMultiSelection = true,
                InitialDirectory = Path.GetFullPath(@"C:\")
            };
        }
        #endregion
    }
}
