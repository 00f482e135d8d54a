using System.Collections.ObjectModel;
using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// One content list: the items (connected locations, connecting processes, reconnect entries)
    /// that the tree and the content area show. Writers lock <see cref="ItemsContent"/>.
    /// </summary>
    public class mgmtContent : Notify
    {
        private bool isSelected;

        public mgmtContent()
        {
            ItemsContent = new ObservableCollection<itemContent>();
            // A location that connects while the list is shown joins the reads of its views.
            ItemsContent.CollectionChanged += (sender, e) => ReadViews();
        }

        public ObservableCollection<itemContent> ItemsContent { get; }

        /// <summary>
        /// Whether the tree shows the list's items under it (the tree items' expanded state, as itemContent's);
        /// open from the start, so a location selected at connect (ProcessConnect.SetLocationAsync) has its tree item.
        /// </summary>
        public bool IsExpanded { get; set; } = true;

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                ReadViews();
            }
        }

        /// <summary>
        /// While the list is shown, starts the reads of its views (GeoView, WecViewOverall) as
        /// their flags' setters do; the reads test the flags and this selection themselves.
        /// </summary>
        private void ReadViews()
        {
            if (isSelected)
            {
                var dataApp = (System.Windows.Application.Current as applicationRemote).DataApp;
                dataApp.IsSelectedGeoView = dataApp.IsSelectedGeoView;
                dataApp.IsSelectedWecViewOverall = dataApp.IsSelectedWecViewOverall;
            }
        }
    }
}
