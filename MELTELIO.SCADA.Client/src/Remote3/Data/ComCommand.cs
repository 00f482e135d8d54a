/*
 * Binds one Com request to a UI. The refresh command queues the Com with the Communication, and
 * the cancel command flags it while a request is pending. Results arrive through AddCollection
 * into an observable collection, while Com progress and ready events update ProgressValue and
 * IsReqPending. For time-based items, a refresh keeps the list and refetches only the entries with
 * the newest timestamp, inserting new items at the front. Otherwise the list is cleared.
 * CntMinItemsCancel caps how many items are accepted before the request is cancelled.
 */
namespace MELTELIO.SCADA.Client.Remote3.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MELTELIO.SCADA.Remote3;
    using MELTELIO.SCADA.Client.Protocol;
    using MELTELIO.SCADA.Util;

    public class ComCommand : Notify
    {
        public ComCommand(Communication communication, Com com)
        {
            this.communication = communication;

            this.Com = com;

            this.Com.ReportProgress += this.ReportProgress;
            this.Com.Ready += this.ComReady;

            // Refresh is enabled only while the Com is runnable and in the ready state.
            this.RelayCmdRefresh = new RelayCommand(param => this.Refresh(), param => com.IsRunnable && com.StateCom == Com.State.bReady);
            this.RelayCmdCancel = new RelayCommand(param => this.Cancel());
            this.Collection = new ObservCollRange<object>();
        }

        private Communication communication { get; set; }

        public Com Com { get; set; }

        public double ProgressValue { get; private set; }

        /// <summary>
        /// Null disables the item cap.
        /// </summary>
        private System.Nullable<ushort> cntMinItemsCancel = null;

        public System.Nullable<ushort> CntMinItemsCancel
        {
            get { return cntMinItemsCancel; }
            set { cntMinItemsCancel = value; this.OnPropertyChanged(nameof(CntMinItemsCancel)); }
        }

        public RelayCommand RelayCmdRefresh { get; private set; }

        public RelayCommand RelayCmdCancel { get; private set; }

        bool oIsReqPending = false;

        public bool IsReqPending
        {
            get { return oIsReqPending; }
            set { oIsReqPending = value; OnPropertyChanged(nameof(IsReqPending)); }
        }

        public ObservCollRange<object> Collection { get; set; }

        protected void ReportProgress(double dProgressValue)
        {
            ProgressValue = dProgressValue; OnPropertyChanged(nameof(ProgressValue));
        }

        private void ComReady(Com sender)
        {
            IsReqPending = false;
        }


        /// <summary>
        /// Shared between Refresh and AddCollection: a non-null dateTime selects incremental mode,
        /// and iIdxInsert is the next insert position at the front of the list.
        /// </summary>
        System.Nullable<System.DateTime> dateTime = null;
        int iIdxInsert = -1;
        private void Refresh()
        {
            IsReqPending = true;

            this.ReportProgress(0);

            if (this.Collection != null)
            {
                bool oIsUpdate = false;
                // Incremental mode needs a previous run that was not cancelled and a TimeBased
                // first item.
                if (!this.Com.oIsCanceled && this.Collection.Count > 0 && this.Collection[0] is TimeBased)
                {
                    var dateTime = (this.Collection[0] as TimeBased).DateTime;
                    // The first item must carry the newest timestamp, meaning the list runs newest
                    // first. All leading items with that timestamp are removed and refetched. For
                    // times 10:05, 10:05, 10:00, two items are removed and new items are inserted
                    // from index 0.
                    if (dateTime != null && dateTime == this.Collection.Cast<TimeBased>().Select(item => item.DateTime).Max())
                    {
                        this.dateTime = (this.Collection[0] as TimeBased).DateTime;
                        iIdxInsert = 0;
                        while (this.Collection.Count > 0 && (this.Collection[0] as TimeBased).DateTime == this.dateTime)
                        {
                            this.Collection.RemoveAt(0);
                        }
                        oIsUpdate = true;
                    }
                }

                if (!oIsUpdate)
                {
                    this.dateTime = null;
                    this.Collection.Clear();
                    this.Collection.OnCollectionChangedExpl();
                }
            }

            // The cancel flag is cleared before queuing, so the new request is not treated as
            // cancelled.
            this.Com.oIsCanceled = false;

            this.communication.EnqueueComInstance(this.Com);
        }

        private void Cancel()
        {
            // Cancel only takes effect while a request is pending; otherwise it is ignored.
            if (this.Com.StateCom == Com.State.bReqPending)
            {
                this.Com.oIsCanceled = true;
            }
        }

        public void AddCollection(IEnumerable<object> items)
        {
            if (this.dateTime != null)
            {
                // Each item is cast to TimeBased, so an item of another type throws here.
                foreach (TimeBased item in items)
                {
                    // An item with a null or older timestamp resets the Com and stops the loop, so
                    // the remaining items are dropped.
                    if (item.DateTime != null && item.DateTime >= this.dateTime)
                    {
                        Collection.Insert(iIdxInsert, item);
                        iIdxInsert++;
                    }
                    else
                    {
                        this.Com.Reset();
                        break;
                    }
                }
            }
            else
            {
                foreach (var item in items)
                {
                    if (!this.TryAddItem(item))
                    {
                        break;
                    }
                }
            }



        }

        public bool TryAddItem(object item)
        {
            bool result = true;
            // With a cap of 100, the first 100 items are added. The 101st sees Count 100, triggers
            // the cancel command and returns false, which stops AddCollection. If cancel cannot
            // execute, the item is still added.
            if (CntMinItemsCancel != null && Collection.Count >= (int)CntMinItemsCancel && this.RelayCmdCancel.CanExecute(null))
            {
                this.RelayCmdCancel.Execute(null);
                result = false;
            }
            else
            {
                Collection.Add(item);
            }
            return result;
        }
    }
}
