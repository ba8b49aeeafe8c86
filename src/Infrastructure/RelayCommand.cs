/*
 * Implements ICommand by forwarding Execute and CanExecute to delegates, in a generic form that
 * casts its parameter to T and a parameterless form. Every instance of either form registers
 * itself in one static list of weak references when it is constructed. RefreshAll walks that list
 * and raises CanExecuteChanged on each command still alive, so all command states can be
 * re-queried at once without the list keeping commands in memory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace jQueryPad.Infrastructure
{
	public class RelayCommand<T>
		: ICommand, IRelayCommand
	{
		private readonly Func<T, bool> _canExecuteCallback;
		private readonly Action<T> _executeCallback;

		public RelayCommand(Action<T> executeCallback)
			: this(executeCallback, null)
		{
		}

		public RelayCommand(Action<T> executeCallback, Func<T, bool> canExecuteCallback)
		{
			_executeCallback = executeCallback;
			_canExecuteCallback = canExecuteCallback;
			
			// Registration goes through the non-generic class because a static list declared in
			// the generic class would be a separate list for each T.
			RelayCommand.RegisterForRefresh(this);
		}

        public bool CanExecute(object parameter)
        {
            // With no predicate, the command is always enabled.
            if (_canExecuteCallback == null)
            {
                return true;
            }
            else
            {
                // The parameter is cast to T, so a value of another type throws before the
                // callback runs.
                return _canExecuteCallback((T)parameter);
            }
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            if (_executeCallback != null)
            {
                _executeCallback((T)parameter);
            }
        }

        void IRelayCommand.OnCanExecuteChanged()
        {
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			var handlers = CanExecuteChanged;
            if (handlers != null)
            {
                handlers(this, EventArgs.Empty);
            }
        }
    }

	public class RelayCommand 
		: ICommand, IRelayCommand
	{
		/// <summary>
		/// Weak references mean that registering a command does not on its own keep that command
		/// alive.
		/// </summary>
		private static readonly List<WeakReference> _commands = new List<WeakReference>();
		private readonly Func<bool> _canExecuteCallback;
		private readonly Action _executeCallback;

        public RelayCommand(Action executeCallback)
            : this(executeCallback, null)
        {
        }

        public RelayCommand(Action executeCallback, Func<bool> canExecuteCallback)
        {
            _executeCallback = executeCallback;
            _canExecuteCallback = canExecuteCallback;
            RegisterForRefresh(this);
        }

    	public bool CanExecute(object parameter)
    	{
			if (_canExecuteCallback == null)
			{
				return true;
			}
			else
			{
				return _canExecuteCallback();
			}
		}

    	public event EventHandler CanExecuteChanged;

    	public void Execute(object parameter)
    	{
			if (_executeCallback != null)
			{
				_executeCallback();
			}
		}

		public static void RefreshAll()
		{
			foreach (WeakReference weakCommand in _commands)
			{
			    // Target is null once a command has been collected, and such entries are skipped.
			    var target = weakCommand.Target as IRelayCommand;
				if (target != null)
				{
					target.OnCanExecuteChanged();
				}
			}
		}

		internal static void RegisterForRefresh(IRelayCommand relayCommand)
		{
			// The true argument keeps the reference tracking the object through finalization.
			_commands.Add(new WeakReference(relayCommand, true));
		}

		void IRelayCommand.OnCanExecuteChanged()
		{
			var handlers = CanExecuteChanged;
			if (handlers != null)
			{
				handlers(this, EventArgs.Empty);
			}
		}
	}
}
