using System.ComponentModel;

namespace MELTELIO.SCADA.Util;

/// <summary>
/// Base of the view models and models: raises <see cref="PropertyChanged"/> for the property
/// named by the caller.
/// </summary>
public class Notify : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged with the given name; null or "" tells the view that every property
    /// changed.
    /// </summary>
    public virtual void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
