/*
 * An ICommand that wraps either a parameterless Action or an Action<object>. CanExecute always
 * returns true and CanExecuteChanged is never raised, so bound controls stay enabled.
 */
using System;
using System.Windows.Input;

namespace Jury.WPF.Utility
{

    public class SimpleDelegateCommand : ICommand
    {
        #region members

        private Action<object> _executeDelegateParam;
        private Action _executeDelegate;

        #endregion

        #region constructor/destructors

        public SimpleDelegateCommand(Action executeDelegate)
        {
            _executeDelegate = executeDelegate;
        }

        public SimpleDelegateCommand( Action<object> executeDelegate)
        {
            _executeDelegateParam = executeDelegate;
        }

        #endregion

        public void Execute(object parameter)
        {
            // Each constructor sets only one delegate. When the parameterless one is set it wins
            // and the parameter is ignored; otherwise the parameter is passed to the
            // Action<object>.
            if (_executeDelegate == null)
            {
                this._executeDelegateParam.Invoke(parameter);
            }
            else
            {
                this._executeDelegate.Invoke();
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;
    }
}
