using System.Windows;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.ViewModel
{
    /// <summary>
    /// The application's dialog: <see cref="Show(string, RelayCommand, RelayCommand, string, string, object, string)"/>
    /// opens a modal window with a title, a content (a text or a view model shown through its data
    /// template) and OK / Cancel buttons, and returns when the dialog is closed, so the caller reads
    /// the answer right after the call. OK runs its command and closes the dialog; Cancel and the
    /// window's close button run the cancel command. Setting <see cref="Content"/> to null closes
    /// it from outside. A dialog opened while another is shown stacks above it.
    /// </summary>
    public class Dialog : Notify
    {
        private readonly DataContext dataContext;
        private Window window;
        private bool isClosing;
        private string title;
        private object content;
        private RelayCommand cmdOk;
        private RelayCommand cmdCancel;
        private string txtOk;
        private string txtCancel;
        private string txtIndication;

        public Dialog(DataContext dataContext)
        {
            this.dataContext = dataContext;
            CmdExeOk = new RelayCommand(ExeOk, param => cmdOk == null || cmdOk.CanExecute(param));
            CmdExeCancel = new RelayCommand(ExeCancel);
        }

        #region Properties

        public string Title
        {
            get { return title; }
            private set { title = value; OnPropertyChanged(nameof(Title)); }
        }

        /// <summary>
        /// The content shown; null closes the dialog.
        /// </summary>
        public object Content
        {
            get { return content; }
            set
            {
                if (value == null)
                {
                    Close();
                }
                else
                {
                    content = value;
                    OnPropertyChanged(nameof(Content));
                }
            }
        }

        /// <summary>
        /// Command run by OK before the dialog closes; OK is shown only with one.
        /// </summary>
        public RelayCommand CmdOk
        {
            get { return cmdOk; }
            private set { cmdOk = value; OnPropertyChanged(nameof(CmdOk)); OnPropertyChanged(nameof(IsVisibleOk)); }
        }

        /// <summary>
        /// Command run by Cancel; Cancel is shown only with one.
        /// </summary>
        public RelayCommand CmdCancel
        {
            get { return cmdCancel; }
            private set { cmdCancel = value; OnPropertyChanged(nameof(CmdCancel)); OnPropertyChanged(nameof(IsVisibleCancel)); }
        }

        public bool IsVisibleOk => cmdOk != null;

        public bool IsVisibleCancel => cmdCancel != null;

        public string TxtOk
        {
            get { return txtOk; }
            private set { txtOk = value; OnPropertyChanged(nameof(TxtOk)); }
        }

        public string TxtCancel
        {
            get { return txtCancel; }
            private set { txtCancel = value; OnPropertyChanged(nameof(TxtCancel)); }
        }

        /// <summary>
        /// Hint shown below the content, e.g. why the input is not valid yet.
        /// </summary>
        public string TxtIndication
        {
            get { return txtIndication; }
            set { txtIndication = value; OnPropertyChanged(nameof(TxtIndication)); }
        }

        /// <summary>
        /// Bound to the OK button: runs CmdOk, then closes the dialog.
        /// </summary>
        public RelayCommand CmdExeOk { get; }

        /// <summary>
        /// Bound to the Cancel button: closes the dialog, which runs CmdCancel.
        /// </summary>
        public RelayCommand CmdExeCancel { get; }

        #endregion Properties

        #region Show

        /// <summary>
        /// Shows a text or a view model with an OK button that only closes.
        /// </summary>
        public void Show(string title, object content)
        {
            Show(title, new RelayCommand(), null, null, null, content);
        }

        /// <summary>
        /// Shows a view model with OK running cmdOk and a Cancel that only closes.
        /// </summary>
        public void Show(string title, RelayCommand cmdOk, object content)
        {
            Show(title, cmdOk, new RelayCommand(), null, null, content);
        }

        public void Show(string title, RelayCommand cmdOk, RelayCommand cmdCancel, object content)
        {
            Show(title, cmdOk, cmdCancel, null, null, content);
        }

        /// <summary>
        /// Shows the content and returns when the dialog is closed. Without a button text, OK and
        /// Cancel are labelled with the translations of "OK" and "Cancel".
        /// </summary>
        public void Show(string title, RelayCommand cmdOk, RelayCommand cmdCancel, string txtOk, string txtCancel, object content, string txtIndication = null)
        {
            Application application = Application.Current;

            if (!application.Dispatcher.CheckAccess())
            {
                application.Dispatcher.Invoke(() => Show(title, cmdOk, cmdCancel, txtOk, txtCancel, content, txtIndication));
                return;
            }

            // The dialog shown so far comes back when this one is closed.
            var windowPrev = window;
            var titlePrev = this.title;
            var contentPrev = this.content;
            var cmdOkPrev = this.cmdOk;
            var cmdCancelPrev = this.cmdCancel;
            var txtOkPrev = this.txtOk;
            var txtCancelPrev = this.txtCancel;
            var txtIndicationPrev = this.txtIndication;

            Title = title;
            CmdOk = cmdOk;
            CmdCancel = cmdCancel;
            TxtOk = txtOk ?? dataContext.GetTransl("OK");
            TxtCancel = txtCancel ?? dataContext.GetTransl("Cancel");
            TxtIndication = txtIndication;
            this.content = content;
            OnPropertyChanged(nameof(Content));

            var windowShown = new View.WindowDialog { DataContext = this, Title = title };

            if (windowPrev != null)
            {
                windowShown.Owner = windowPrev;
            }
            else if (application.MainWindow != null && application.MainWindow.IsVisible)
            {
                windowShown.Owner = application.MainWindow;
            }

            windowShown.Closing += (sender, evtArgs) =>
            {
                // Closed by the window's own close button: counts as Cancel.
                if (!isClosing)
                {
                    isClosing = true;
                    window = null;
                    this.cmdCancel?.Execute(null);
                }
            };

            window = windowShown;
            isClosing = false;
            windowShown.ShowDialog();

            window = windowPrev;
            isClosing = false;
            Title = titlePrev;
            CmdOk = cmdOkPrev;
            CmdCancel = cmdCancelPrev;
            TxtOk = txtOkPrev;
            TxtCancel = txtCancelPrev;
            TxtIndication = txtIndicationPrev;
            this.content = contentPrev;
            OnPropertyChanged(nameof(Content));
        }

        #endregion Show

        /// <summary>
        /// Closes the dialog shown now, without running a command.
        /// </summary>
        private void Close()
        {
            Window windowClose = window;

            if (windowClose != null)
            {
                isClosing = true;
                window = null;
                windowClose.Close();
            }
        }

        private void ExeOk(object param)
        {
            Window windowOk = window;

            cmdOk?.Execute(param);

            // The command may have closed the dialog itself.
            if (window == windowOk)
            {
                Close();
            }
        }

        private void ExeCancel(object param)
        {
            Window windowCancel = window;

            cmdCancel?.Execute(param);

            if (window == windowCancel)
            {
                Close();
            }
        }
    }
}
