/*
 * Provides a shared base for models and view models: property-change notification, validation
 * driven by data-annotation attributes, and the dispose pattern. Subclasses raise notifications
 * through the OnPropertyChanged overloads, which pass from a property expression to a name, then
 * to a cached event-args object, and finally to the subscribed handlers. Subscribers are added and
 * removed without locks, through compare-and-swap loops on one delegate field. Error and the
 * string indexer answer IDataErrorInfo queries by running System.ComponentModel.DataAnnotations
 * validation against the attributes on the subclass's public properties, so a derived class gains
 * validation just by annotating its properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;

namespace WirelessAccessPoint.Core
{
    /// <summary>
    /// Base クラス.
    /// </summary>
    public abstract class ModelBase : INotifyPropertyChanged, IDataErrorInfo, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Shared by all instances and all subclasses and keyed by property name, so each name gets
        /// one PropertyChangedEventArgs object that is reused for every later notification instead
        /// of allocating a new one per raise.
        /// </summary>
        private static readonly Dictionary<string, PropertyChangedEventArgs> NAME_EVENT_ARGS_DICTIONARY =
            new Dictionary<string, PropertyChangedEventArgs>();

        /// <summary>
        /// Backing delegate for the PropertyChanged event; the custom add and remove accessors
        /// replace it atomically, and OnPropertyChanged reads it to invoke the handlers.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;

        #endregion

        #region Destructors
        ~ModelBase()
        {
            // Dispose を呼び出し忘れた場合あるので、ファイナライズでも呼び出す。
            this.Dispose(false);
        }

        #endregion

        #region Public Methods

        /// <inheritdoc/>
        public void Dispose()
        {
            // Dispose メソッドはクラスを開放するため、管理対象リソースとネイティブリソースを開放する。
            this.Dispose(true);

            // ファイナライザはクラスを開放するため、ファイナライザから Dispose メソッドを呼ばれたときに、
            // ファイナライズ処理が実行されるのは自明的であるため、呼び出しのオーバーヘッドを抑えるために、
            // GC.SuppressFinalize を呼び出す。
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// リソースを解放する.
        /// </summary>
        /// <param name="disposing">マネージドリソースを開放する場合は true.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion

        #region Public Events

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build a combined one, and
                // publish it only if the field still holds what was read; if another thread
                // changed it in between, CompareExchange returns that newer value and the loop
                // retries with it.
                PropertyChangedEventHandler initial = this.propertyChanged;
                PropertyChangedEventHandler current;

                do
                {
                    current = initial;
                    PropertyChangedEventHandler updated =
                        (PropertyChangedEventHandler)Delegate.Combine(current, value);
                    initial = Interlocked.CompareExchange(ref this.propertyChanged, updated, current);
                } while (initial != current);
            }

            remove
            {
                // Mirror of add using Delegate.Remove; removing a handler that was never added
                // leaves the list unchanged, and the swap still completes.
                PropertyChangedEventHandler initial = this.propertyChanged;
                PropertyChangedEventHandler current;

                do
                {
                    current = initial;
                    PropertyChangedEventHandler updated =
                        (PropertyChangedEventHandler)Delegate.Remove(current, value);
                    initial = Interlocked.CompareExchange(ref this.propertyChanged, updated, current);
                } while (initial != current);
            }
        }

        #endregion

        #region Protected Methods for INotify

        /// <summary>
        /// パラメータが変更されたイベントを発生させる.
        /// </summary>
        /// <typeparam name="TResult">戻り値型.</typeparam>
        /// <param name="propertyExpression">式.</param>
        protected virtual void OnPropertyChanged<TResult>(Expression<Func<TResult>> propertyExpression)
        {
            // Takes the member name from an expression such as () => this.IsBusy, giving "IsBusy",
            // so callers name properties without string literals.
            MemberExpression memberExpression = propertyExpression.Body as MemberExpression;
            this.OnPropertyChanged(memberExpression.Member.Name);
        }

        /// <summary>
        /// パラメータが変更されたイベントを発生させる.
        /// </summary>
        /// <param name="propertyName">パラメータ名.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventArgs args;
            if (!NAME_EVENT_ARGS_DICTIONARY.TryGetValue(propertyName, out args))
            {
                args = new PropertyChangedEventArgs(propertyName);
                NAME_EVENT_ARGS_DICTIONARY[propertyName] = args;
            }

            this.OnPropertyChanged(args);
        }

        /// <summary>
        /// パラメータが変更されたイベントを発生させる.
        /// </summary>
        /// <param name="propertyEventArgs">パラメータが変更されたイベント引数.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs propertyEventArgs)
        {
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, propertyEventArgs);
            }
        }

        #endregion

        #region Public Properties for IDataErrorInfo

        /// <inheritdoc/>
        public string Error
        {
            get
            {
                var validationResults = new List<ValidationResult>();
                var validationContext = new ValidationContext(this, null, null);
                // The final true validates every attribute on every property, not only Required
                // ones; on success Error is null, otherwise the messages are joined one per line,
                // so two failures give two lines.
                if (Validator.TryValidateObject(this, validationContext, validationResults, true))
                {
                    return null;
                }

                return string.Join(
                    Environment.NewLine, validationResults.Select(r => r.ErrorMessage));
            }
        }

        /// <inheritdoc/>
        public string this[string columnName]
        {
            get
            {
                // Looks up the named property through TypeDescriptor, reads its current value and
                // validates just that member by setting MemberName; it returns the first failure's
                // message, or null when the value is valid.
                var properties = TypeDescriptor.GetProperties(this);
                object value = properties[columnName].GetValue(this);
                List<ValidationResult> results = new List<ValidationResult>();
                var context = new ValidationContext(this, null, null);
                context.MemberName = columnName;
                if (Validator.TryValidateProperty(value, context, results))
                {
                    return null;
                }

                return results.FirstOrDefault().ErrorMessage;
            }
        }

        #endregion
    }
}
