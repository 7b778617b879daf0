/*
 * Holds the parameters for a PIT-11 operation: a file path with a preset default, a Podpis choice
 * of type Enumy, and a dialog provider that opens in the user's Documents folder.
 */
using Soneta.Business;
using dorbenor.tools.UI.Enums;
using System;
using Soneta.Core;
using Soneta.Kadry;
using Soneta.KadryPlace;
using Soneta.Types;
using Soneta.Business.UI;

namespace dorbenor.tools.UI.Params
{
    public class Pit11Params : ContextBase
    {
        public Pit11Params(Context context) : base(context)
        {
        }
        public string Plik { get; set; } = "c:\\01.pdf";
        public Enumy Podpis { get; set; }
        #region ProviderEvents

        public object GetListPlik()
        {
            return new FileDialogInfo
            {
                Title = "Wybierz plik",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
            };
        }
        #endregion

    }
}
