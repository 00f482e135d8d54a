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
        }

        public ObservableCollection<itemContent> ItemsContent { get; }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }
    }
}
