// Stands in for Prism (Prism.Forms): commands over a delegate. The app never passes a canExecute, so they can always run.
using System;
using System.Windows.Input;

namespace Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        readonly Action _executeMethod;

        public DelegateCommand(Action executeMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        }

        // Never raised: CanExecute does not change.
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => _executeMethod();
    }

    public class DelegateCommand<T> : ICommand
    {
        readonly Action<T> _executeMethod;

        public DelegateCommand(Action<T> executeMethod)
        {
            _executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        }

        // Never raised: CanExecute does not change.
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter) => true;

        /// <summary>null becomes default(T); a boxed DateTime or int unboxes into DateTime? or int?; any other type mismatch throws InvalidCastException.</summary>
        public void Execute(object parameter) => _executeMethod(parameter == null ? default : (T)parameter);
    }
}
