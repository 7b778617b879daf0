// Stand-in for enova365 (Soneta.Business.UI): what a form and a parameter's file picker get from the add-on.
namespace Soneta.Business.UI
{
    public class DataForm { }

    public class FileDialogInfo
    {
        public string Title { get; set; }
        public string Filter { get; set; }
        public string InitialDirectory { get; set; }
        public string DefaultExt { get; set; }
        public bool ForbidMultiSelection { get; set; }
    }
}
