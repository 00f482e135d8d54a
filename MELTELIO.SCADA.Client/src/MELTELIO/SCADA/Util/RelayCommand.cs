/*
 * Wraps an action and an optional predicate as a WPF command, with CanExecute allowing all when no
 * predicate is set and re-queries driven by CommandManager.
 */
using System;
using System.Windows.Input;

namespace MELTELIO.SCADA.Util;

public class RelayCommand : ICommand
{
    readonly Action<object> ExecuteAction;
    readonly Predicate<object> ExecutePredicate;

    /// <summary>
    /// Leaves both delegates null, so Execute does nothing and CanExecute always returns true.
    /// </summary>
    public RelayCommand()
    {
    }

    public RelayCommand( Action<object> execute )
        : this(execute, null)
    {
    }

    public RelayCommand(Action<object> execute, Predicate<object> canExecute)
    {
        this.ExecuteAction = execute;
        this.ExecutePredicate = canExecute;
    }

    public bool CanExecute(object parameter = null)
    {
        return this.ExecutePredicate == null || this.ExecutePredicate(parameter);
    }

    public void Execute(object parameter = null)
    {
        if (this.ExecuteAction != null)
        {
            this.ExecuteAction(parameter);
        }
    }

    /// <summary>
    /// Optional value that may be used for any display text, such as on a <see cref="System.Windows.Controls.Button"/>
    /// </summary>
    public string Text { get; set; }

    #region ICommand Members

    /// <summary>
    /// Handlers join CommandManager.RequerySuggested, so WPF re-checks CanExecute on its own input
    /// events rather than through this class.
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
        add { CommandManager.RequerySuggested += value; }
        remove { CommandManager.RequerySuggested -= value; }
    }

    #endregion
}
