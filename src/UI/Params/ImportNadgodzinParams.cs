/*
 * Holds the path of the Excel file for an import; Plik starts out null, and GetListPlik returns a
 * file dialog that opens in the user's Documents folder with an xlsx filter.
 */
using Soneta.Business;
using dorbenor.tools.UI.Enums;
using System;
using Soneta.Business.UI;

namespace dorbenor.tools.UI.Params
{
    public class ImportNadgodzinParams : ContextBase
    {
        public ImportNadgodzinParams(Context context) : base(context)
        {
        }
        public String Plik { get; set; }
        #region ProviderEvents

        public object GetListPlik()
        {
            return new FileDialogInfo
            {
                Title = "Wybierz plik",
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                Filter = "Excell File | *.xlsx; *,xlsx"

            };
        }
        #endregion
    }
}
