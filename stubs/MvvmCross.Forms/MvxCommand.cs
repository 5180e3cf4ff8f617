// Stand-in for MvvmCross's commands (MvvmCross.Core.ViewModels), which are not served.
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxCommand : ICommand { }

    public interface IMvxCommand<T> : IMvxCommand { }

    public interface IMvxAsyncCommand : IMvxCommand { }

    public interface IMvxAsyncCommand<T> : IMvxCommand<T> { }

    public class MvxCommand : IMvxCommand
    {
        readonly Action _execute;
        readonly Func<bool> _canExecute;

        public MvxCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// In this stub, handlers are dropped, so a bound control never asks CanExecute again,
        /// unlike MvvmCross, whose commands raise this event through RaiseCanExecuteChanged.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute();
        }
    }

    public class MvxCommand<T> : IMvxCommand<T>
    {
        readonly Action<T> _execute;
        readonly Func<T, bool> _canExecute;

        public MvxCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(ToParameter(parameter));
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute(ToParameter(parameter));
        }

        /// <summary>
        /// Converts the parameter as a binding hands it over: the string "-1" becomes the int -1,
        /// and no parameter gives default(T).
        /// </summary>
        internal static T ToParameter(object parameter)
        {
            if (parameter == null)
                return default(T);
            if (parameter is T value)
                return value;
            return (T)Convert.ChangeType(parameter, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public class MvxAsyncCommand : IMvxAsyncCommand
    {
        readonly Func<Task> _execute;

        public MvxAsyncCommand(Func<Task> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            // Always true in this stub, unlike MvvmCross's async command, which by default reports
            // false while a run is still in progress.
            return true;
        }

        public async void Execute(object parameter)
        {
            await _execute();
        }
    }

    public class MvxAsyncCommand<T> : IMvxAsyncCommand<T>
    {
        readonly Func<T, Task> _execute;

        public MvxAsyncCommand(Func<T, Task> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public async void Execute(object parameter)
        {
            await _execute(MvxCommand<T>.ToParameter(parameter));
        }
    }
}
