/*
 * Holds a message, a filter and a path for a file choice. FileOpen and FileSave differ only by
 * type, and none of these properties raises change notifications.
 */
namespace MELTELIO.SCADA.Model
{
    public class FileBase : Util.Notify
    {
        public string sMessage { get; set; }
        public string sFilter { get; set; }
        public string sPath { get; set; }
    }

    public class FileOpen : FileBase {}
    public class FileSave : FileBase {}
}
