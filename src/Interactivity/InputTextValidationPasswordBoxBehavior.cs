/*
 * Attached to a PasswordBox, this behavior filters and converts the typed password according to
 * attributes on the view-model property. That property is the one a sibling
 * BindablePasswordBoxBehavior binds its Password to. The binding's resolved source object and
 * property name are read through non-public BindingExpression members. The caret is read and
 * placed through non-public PasswordBox members. All of these are looked up by reflection once, in
 * the static constructor. On Loaded, a StringLength attribute sets MaxLength. On each
 * PasswordChanged, InputConverter and InputTextFilter attributes rewrite the password, except
 * while text-composition events report an IME composition in progress.
 */
using System;
using System.Linq;
using System.Windows;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.ComponentModel.DataAnnotations;
using System.Windows.Data;
using System.Windows.Input;
using WirelessAccessPoint.DataAnnotations;

namespace WirelessAccessPoint.Interactivity
{
    /// <summary>
    /// テキスト入力値検証用制御（Passwordボックス用）
    /// </summary>
    /// <remarks>
    /// WPFではData.UpdateSourceTrigger=PropertyChangedでIMEのプリエディットも拾ってしまい
    /// そのままCoerceメソッドでフィルタすると、不正な途中入力が表示され入力体験を落とす。
    /// そのため、InputMethodのPreviewTextInputでIMEの状況を判断して、
    /// プリエディット状況であればValidateメソッドを回避する処理を仕込む必要がある。
    /// </remarks>
    public class InputTextValidationPasswordBoxBehavior : Behavior<PasswordBox>
    {
        /// <summary>
        /// These reflection handles are shared by all instances. The first two read the source item
        /// and the source property name that a BindingExpression has resolved. The next three form
        /// a chain that yields the caret's character offset: the Selection property, its Start
        /// pointer, and that pointer's Offset. The last is the Select method that places the caret.
        /// </summary>
        private static readonly PropertyInfo resolvedSource;
        private static readonly PropertyInfo resolvedSourcePropertyName;
        private static readonly PropertyInfo selection;
        private static readonly PropertyInfo selectionStart;
        private static readonly PropertyInfo textPointerOffset;
        private static readonly MethodInfo select;
        static InputTextValidationPasswordBoxBehavior()
        {
            // リフレクション情報を取得する
            resolvedSource = typeof(BindingExpression).GetProperty("SourceItem", BindingFlags.NonPublic | BindingFlags.Instance);
            resolvedSourcePropertyName = typeof(BindingExpression).GetProperty("SourcePropertyName", BindingFlags.NonPublic | BindingFlags.Instance);

            // キャレット位置の取得と設定（PasswordBoxは公開していない）
            selection = typeof(PasswordBox).GetProperty("Selection", BindingFlags.NonPublic | BindingFlags.Instance);
            // ITextRange and ITextPointer are not public, so they are fetched by full name from
            // the assembly that defines PasswordBox.
            selectionStart = typeof(PasswordBox).Assembly.GetType("System.Windows.Documents.ITextRange").GetProperty("Start");
            textPointerOffset = typeof(PasswordBox).Assembly.GetType("System.Windows.Documents.ITextPointer").GetProperty("Offset");
            select = typeof(PasswordBox).GetMethod("Select", BindingFlags.NonPublic | BindingFlags.Instance);
        }
        /// <summary>
        /// isActiveIme is true from the start of an IME composition until it is committed or its
        /// text is cleared. isActiveTextChanged is true while PasswordChanged rewrites the
        /// password, so the event raised by that rewrite is ignored.
        /// </summary>
        private bool isActiveIme;
        private bool isActiveTextChanged;
        protected override void OnAttached()
        {
            base.OnAttached();
            // Each handler added here is removed with the same delegate in OnDetaching. The three
            // composition handlers are preview routed events attached through
            // TextCompositionManager.
            AssociatedObject.Loaded += this.Loaded;
            AssociatedObject.PasswordChanged += this.PasswordChanged;
            TextCompositionManager.AddPreviewTextInputStartHandler(AssociatedObject, this.PreviewTextInputStart);
            TextCompositionManager.AddPreviewTextInputUpdateHandler(AssociatedObject, this.PreviewTextInputUpdate);
            TextCompositionManager.AddPreviewTextInputHandler(AssociatedObject, this.PreviewTextInput);
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Loaded -= this.Loaded;
            AssociatedObject.PasswordChanged -= this.PasswordChanged;
            TextCompositionManager.RemovePreviewTextInputStartHandler(AssociatedObject, this.PreviewTextInputStart);
            TextCompositionManager.RemovePreviewTextInputUpdateHandler(AssociatedObject, this.PreviewTextInputUpdate);
            TextCompositionManager.RemovePreviewTextInputHandler(AssociatedObject, this.PreviewTextInput);
        }
        /// <summary>
        /// This runs on Loaded, so the sibling behavior's binding has had a chance to resolve its
        /// source. Only BindablePasswordBoxBehavior instances that carry a binding on
        /// PasswordProperty are considered.
        /// </summary>
        private void Loaded(object sender, RoutedEventArgs e)
        {
            foreach (var behavior in Interaction.GetBehaviors(this.AssociatedObject))
            {
                var bindablePasswordBoxBehavior = behavior as BindablePasswordBoxBehavior;
                if (bindablePasswordBoxBehavior != null)
                {
                    var bindingExpression = BindingOperations.GetBindingExpression(bindablePasswordBoxBehavior, BindablePasswordBoxBehavior.PasswordProperty);
                    if (bindingExpression != null)
                    {
                        var source = resolvedSource.GetValue(bindingExpression, null);
                        var sourcePropertyName = resolvedSourcePropertyName.GetValue(bindingExpression, null) as string;
                        
                        // 最大文字数（長さ制限属性）が存在したら制御する
                        // 参照元が未解決（データコンテキスト未設定など）ならプロパティ名も属性もない
                        var property = sourcePropertyName != null ? TypeDescriptor.GetProperties(source)[sourcePropertyName] : null;
                        var attributes = property != null ? property.Attributes : AttributeCollection.Empty;
                        // If several StringLength attributes are present, the last one in the
                        // collection sets MaxLength. Without one, MaxLength stays as it was.
                        foreach (var attr in attributes)
                        {
                            var stringLengthAttr = attr as StringLengthAttribute;
                            if (stringLengthAttr != null)
                            {
                                AssociatedObject.MaxLength = stringLengthAttr.MaximumLength;
                            }
                        }
                    }
                }
            }
        }

        private void PreviewTextInputStart(object sender, TextCompositionEventArgs e)
        {
            isActiveIme = true;
        }
        private void PreviewTextInputUpdate(object sender, TextCompositionEventArgs e)
        {
            // An update whose composition text is empty means the composition was cleared, so
            // filtering resumes without waiting for a commit.
            if (e.TextComposition.CompositionText.Length == 0)
            {
                isActiveIme = false;
            }
        }
        /// <summary>
        /// This fires when composed text is committed. The PasswordChanged that follows is then
        /// filtered like ordinary typing.
        /// </summary>
        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            isActiveIme = false;
        }

        private void PasswordChanged(object sender, RoutedEventArgs e)
        {
            // Both flags must be false. The reassignment of Password further down raises this
            // event again, and the isActiveTextChanged guard stops that nested call from repeating
            // the work.
            if (isActiveIme == false && isActiveTextChanged == false)
            {
                isActiveTextChanged = true;
                foreach (var behavior in Interaction.GetBehaviors(this.AssociatedObject))
                {
                    var bindablePasswordBoxBehavior = behavior as BindablePasswordBoxBehavior;
                    if (bindablePasswordBoxBehavior != null)
                    {
                        var bindingExpression = BindingOperations.GetBindingExpression(bindablePasswordBoxBehavior, BindablePasswordBoxBehavior.PasswordProperty);
                        if (bindingExpression != null)
                        {
                            // target starts as the current password and passes through each
                            // attribute in collection order. Within one attribute, the conversion
                            // runs before the filter.
                            var target = AssociatedObject.Password;

                            var source = resolvedSource.GetValue(bindingExpression, null);
                            var sourcePropertyName = resolvedSourcePropertyName.GetValue(bindingExpression, null) as string;

                            var property = sourcePropertyName != null ? TypeDescriptor.GetProperties(source)[sourcePropertyName] : null;
                            var attributes = property != null ? property.Attributes : AttributeCollection.Empty;
                            foreach (var attr in attributes)
                            {
                                // 入力文字を変換する（属性で定義されたメソッドを実行する）
                                var converterAttr = attr as InputConverterAttribute;
                                if (converterAttr != null)
                                {
                                    target = converterAttr.Convert(target);
                                }
                                
                                // 入力文字を置換する（取得可能な文字以外を消す）
                                var filterAttribute = attr as InputTextFilterAttribute;
                                if (filterAttribute != null)
                                {
                                    // Only characters for which the attribute's IsValid returns
                                    // true are kept. For example, a filter that rejects '1' turns
                                    // "ab1c" into "abc".
                                    target = new string(target
                                        .Where(c => filterAttribute.IsValid(c))
                                        .ToArray());
                                }
                            }

                            // 変化がある場合は反映する
                            // Passwordを設定するとキャレットが先頭に戻るため、消した文字数だけ手前の位置に戻す
                            if (target != AssociatedObject.Password)
                            {
                                // The new caret is the current offset minus the number of
                                // characters the rewrite removed. With "ab1c" and the caret at 4,
                                // the filtered "abc" gives 4 - (4 - 3) = 3, the end of the new
                                // text. A conversion that lengthens the text moves the caret
                                // forward instead. Math.Max keeps the result from going below 0.
                                var caret = (int)textPointerOffset.GetValue(selectionStart.GetValue(selection.GetValue(AssociatedObject, null), null), null)
                                    - (AssociatedObject.Password.Length - target.Length);
                                AssociatedObject.Password = target;
                                // Select(start, length) with a length of 0 places a collapsed
                                // caret rather than a selection.
                                select.Invoke(AssociatedObject, new object[] { Math.Max(caret, 0), 0 });
                            }
                        }
                    }
                }
                // The flag is cleared only after the whole loop, so every PasswordChanged raised
                // by the assignment above is skipped.
                isActiveTextChanged = false;
            }
        }
    }
}
