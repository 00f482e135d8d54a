using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// Observable collection that takes many items at once: <see cref="AddRange"/> adds without a
/// notification per item (also from a worker thread), and <see cref="OnCollectionChangedExpl"/>
/// then tells the view once, with a Reset, that the collection changed.
/// </summary>
public class ObservCollRange<T> : ObservableCollection<T>
{
    public ObservCollRange()
    {
    }

    public ObservCollRange(IEnumerable<T> collection)
        : base(collection)
    {
    }

    /// <summary>
    /// Adds the items silently; the caller announces them with OnCollectionChangedExpl.
    /// </summary>
    public void AddRange(IEnumerable<T> collection)
    {
        CheckReentrancy();

        foreach (T item in collection)
        {
            Items.Add(item);
        }
    }

    /// <summary>
    /// Replaces all items by the given ones and announces the change once.
    /// </summary>
    public void Replace(IEnumerable<T> collection)
    {
        CheckReentrancy();
        Items.Clear();
        AddRange(collection);
        OnCollectionChangedExpl();
    }

    /// <summary>
    /// Announces a Reset of the collection, with Count and the indexer changed.
    /// </summary>
    public void OnCollectionChangedExpl()
    {
        OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
        OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
}
