using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.ViewModel
{
    /// <summary>
    /// Base of the application's data context: translations, the dialog with its error and
    /// notification helpers, the busy indication around lasting actions and the folders of the
    /// application.
    /// </summary>
    public class DataContext : Notify
    {
        /// <summary>
        /// Buffer size for reading files asynchronously.
        /// </summary>
        public const int BUFFER_SIZE_FILE_READ = 4096;

        public DataContext()
        {
            Dialog = new Dialog(this);
            BusyIndication = new BusyIndication();
            Transl = new Dictionary<string, string>();
            ExecDir = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            PathDirectoryLocalApp = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "MELTELIO",
                "SCADA Remote");
            Directory.CreateDirectory(PathDirectoryLocalApp);
        }

        #region Properties

        public Dialog Dialog { get; }

        public BusyIndication BusyIndication { get; }

        /// <summary>
        /// Translations of the current language, by their English text.
        /// </summary>
        public Dictionary<string, string> Transl { get; private set; }

        /// <summary>
        /// Folder of the program's files (without a trailing separator).
        /// </summary>
        public string ExecDir { get; }

        /// <summary>
        /// Folder of the user's files (settings, location files, logs), without a trailing separator.
        /// </summary>
        public string PathDirectoryLocalApp { get; }

        #endregion Properties

        #region Translation

        /// <summary>
        /// Loads the translations of the language from the language file: a tab separated text
        /// whose first line names the language of each column ("en", "de", ...), the English text
        /// first; every further line holds one text in those languages. English, a missing file
        /// or a language without a column leave the texts untranslated.
        /// </summary>
        public void GetLanguage(string language, string pathFileLanguage)
        {
            var transl = new Dictionary<string, string>();

            if (File.Exists(pathFileLanguage))
            {
                string[] lines = File.ReadAllLines(pathFileLanguage);

                if (lines.Length > 0)
                {
                    int idxColumn = Array.IndexOf(lines[0].Split('\t'), language);

                    if (idxColumn > 0)
                    {
                        foreach (string line in lines.Skip(1))
                        {
                            string[] columns = line.Split('\t');

                            if (columns.Length > idxColumn && columns[idxColumn].Length > 0)
                            {
                                transl[columns[0]] = columns[idxColumn];
                            }
                        }
                    }
                }
            }

            Transl = transl;
            OnPropertyChanged(nameof(Transl));
        }

        /// <summary>
        /// The translation of the text; a text without translation is returned as it is.
        /// </summary>
        public string GetTransl(string txt)
        {
            return txt != null && Transl.TryGetValue(txt, out string transl) ? transl : txt;
        }

        /// <summary>
        /// The translations of the texts, separated by blanks.
        /// </summary>
        public string GetTransl(IEnumerable<string> txts)
        {
            return txts == null ? null : string.Join(" ", txts.Select(GetTransl));
        }

        #endregion Translation

        #region Dialog

        public void ShowError(string txt)
        {
            Dialog.Show(GetTransl("Error"), GetTransl(txt));
        }

        public void ShowError(string txt, string detail)
        {
            Dialog.Show(GetTransl("Error"), GetTransl(txt) + "\n" + detail);
        }

        public void ShowError(string txt, IEnumerable<string> details)
        {
            ShowError(txt, GetTransl(details));
        }

        public void ShowNotificaton(string txt)
        {
            Dialog.Show(GetTransl("Notification"), GetTransl(txt));
        }

        public void ShowNotificaton(IEnumerable<string> txts)
        {
            Dialog.Show(GetTransl("Notification"), GetTransl(txts));
        }

        public void ShowResult(object result)
        {
            Dialog.Show(GetTransl("Information"), result is string txt ? GetTransl(txt) : result);
        }

        #endregion Dialog

        #region Lasting actions

        /// <summary>
        /// Runs the function while the busy indication shows the title. The callers' functions
        /// throw with the text of a refused or failed call: it is shown as an error under the title
        /// and the result is the default of T.
        /// </summary>
        public async Task<T> RunLastingFunctionAync<T>(string title, Func<Task<T>> function)
        {
            BusyIndication.Message = GetTransl(title);
            BusyIndication.ProgressValue = 0;
            BusyIndication.IsBusy = true;

            try
            {
                return await function();
            }
            catch (Exception ex)
            {
                ShowError(title, ex.Message);
                return default;
            }
            finally
            {
                BusyIndication.IsBusy = false;
            }
        }

        public async Task RunLastingActionAync(string title, Func<Task> action)
        {
            await RunLastingFunctionAync(title, async () =>
            {
                await action();
                return true;
            });
        }

        #endregion Lasting actions
    }
}
