using MELTELIO.SCADA.Util;

namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Base of every item of a content list (<see cref="mgmtContent.ItemsContent"/>) and of the
    /// tree nodes: id, description, expanded and selected state.
    /// </summary>
    public class itemContent : Notify
    {
        private string desc;
        private bool isExpanded;

        /// <summary>
        /// Set by the overrides of <see cref="IsSelected"/> as well, so they can read it without
        /// running the setter again.
        /// </summary>
        protected bool isSelected;

        public itemContent(int iId)
        {
            this.iId = iId;
        }

        #region PROPERTIES

        public int iId { get; set; }

        public string Desc
        {
            get { return desc; }
            set
            {
                desc = value;
                OnPropertyChanged(nameof(Desc));
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// Overridden by the items that start reading when they get selected.
        /// </summary>
        public virtual bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        #endregion PROPERTIES
    }
}
