using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MELTELIO.SCADA.Remote3;
using RemoteComService = MELTELIO.SCADA.RemoteCom.Service;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// Reads a list from the SCADA server and keeps it as view models in <see cref="Items"/>. With a
/// range the list is read block by block until the range has no more blocks, and Items announces
/// each block (for a progress display); without one a single read gives the list.
/// </summary>
public class ReadItems<TDto, TVm> : Notify
{
    private readonly Communication sessionCtrl;
    private readonly Func<Task<IEnumerable<TDto>>> read;
    private readonly Func<TDto, TVm> toViewModel;
    private readonly RemoteComService.Range range;
    private bool isReading;

    public ReadItems(Communication sessionCtrl, Func<Task<IEnumerable<TDto>>> read, Func<TDto, TVm> toViewModel, string name, RemoteComService.Range range = null)
    {
        this.sessionCtrl = sessionCtrl;
        this.read = read;
        this.toViewModel = toViewModel;
        this.range = range;
        Name = name;
        Items = new ObservCollRange<TVm>();
    }

    /// <summary>
    /// Name of the list, used as the description of a failed read.
    /// </summary>
    public string Name { get; }

    public ObservCollRange<TVm> Items { get; }

    /// <summary>
    /// True while a read runs; a read requested meanwhile is dropped.
    /// </summary>
    public bool IsReading
    {
        get { return isReading; }
        private set
        {
            isReading = value;
            OnPropertyChanged(nameof(IsReading));
        }
    }

    /// <summary>
    /// Reads the list anew through the session, which reports a failure (as a notification only
    /// if isShowError) instead of throwing.
    /// </summary>
    public async Task ControlReadAsync(bool isShowError = true)
    {
        if (!IsReading)
        {
            IsReading = true;

            try
            {
                Items.Clear();

                await sessionCtrl.RunActionAsync(async () =>
                {
                    // A reset range always has a first block, so both cases read at least once.
                    range?.Reset();

                    do
                    {
                        Items.AddRange((await read()).Select(toViewModel));
                        Items.OnCollectionChangedExpl();
                    }
                    while (range != null && range.HasMoreBlocks());
                }, isShowError, "", new[] { Name });
            }
            finally
            {
                IsReading = false;
            }
        }
    }
}
