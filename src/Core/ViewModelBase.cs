/*
 * Adds UI-thread marshalling and a busy counter to ModelBase, so view models can run work on the
 * thread pool while the view binds to IsBusy.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace WirelessAccessPoint.Core
{
    /// <summary>
    /// ViewModel のベースクラス.
    /// </summary>
    public abstract class ViewModelBase : ModelBase
    {
        #region Private Fields

        /// <summary>
        /// Number of TaskStart actions not yet finished; IsBusy is true whenever it is non-zero.
        /// </summary>
        private int taskCount;

        #endregion

        #region Protected methods

        /// <summary>
        /// Runs the action at once when already on the UI thread; otherwise it waits for the
        /// application dispatcher to run it there.
        /// </summary>
        protected void DispatcherInvoke(Action action)
        {
            if (Application.Current.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(action);
            }
        }

        protected void TaskStart(Action action)
        {
            // Only the 0-to-1 transition raises IsBusy, so starting a second task while one is
            // running raises nothing.
            if (++this.taskCount == 1)
            {
                this.OnPropertyChanged(() => this.IsBusy);
            }

            Task.Factory.StartNew(() =>
            {
                try
                {
                    action();

                    // The counter is decremented on the dispatcher after either success or
                    // failure; on reaching zero, IsBusy is raised and command CanExecute states
                    // are re-queried.
                    DispatcherInvoke(() =>
                    {
                        if (--this.taskCount == 0)
                        {
                            this.OnPropertyChanged(() => this.IsBusy);
                            CommandManager.InvalidateRequerySuggested();
                        }
                    });
                }
                catch (Exception ex)
                {
                    DispatcherInvoke(() =>
                    {
                        if (--this.taskCount == 0)
                        {
                            this.OnPropertyChanged(() => this.IsBusy);
                            CommandManager.InvalidateRequerySuggested();
                        }

                        throw ex;
                    });
                }
            });
        }

        #endregion

        #region Public Properties

        public bool IsBusy
        {
            get { return this.taskCount != 0; }
        }

        #endregion
    }
}
