/*
 * Attaches to a TextBox bound on its Text and reshapes typed text according to attributes on the
 * bound source property. On load it copies a StringLengthAttribute's maximum into MaxLength. On
 * each text change it runs any InputConverterAttribute, then drops the characters each
 * InputTextFilterAttribute rejects, and writes the result back with the caret shifted. IME
 * composition events set a flag that holds off the rewrite until composition ends, and a second
 * flag keeps the rewrite from reacting to its own Text assignment.
 */
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interactivity;
using System;
using System.Reflection;
using WirelessAccessPoint.DataAnnotations;

namespace WirelessAccessPoint.Interactivity
{
    public class InputTextValidationTextBoxBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// BindingExpression keeps the resolved source object and property name in non-public
        /// properties, so both are fetched by reflection once and shared by every instance.
        /// </summary>
        private static readonly PropertyInfo resolvedSource = 
            typeof(BindingExpression).GetProperty("SourceItem", BindingFlags.NonPublic | BindingFlags.Instance);

        private static readonly PropertyInfo resolvedSourcePropertyName =
            typeof(BindingExpression).GetProperty("SourcePropertyName", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// True while an IME composition is in progress, so text still being composed is left
        /// alone.
        /// </summary>
        private bool isActiveIme;
        /// <summary>
        /// Set during a rewrite so the TextChanged raised by assigning Text returns at once instead
        /// of re-entering.
        /// </summary>
        private bool isActiveTextChanged;

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.Loaded += this.Loaded;
            this.AssociatedObject.TextChanged += this.TextChanged;
            TextCompositionManager.AddPreviewTextInputStartHandler(
                this.AssociatedObject, this.PreviewTextInputStart);
            TextCompositionManager.AddPreviewTextInputUpdateHandler(
                this.AssociatedObject, this.PreviewTextInputUpdate);
            TextCompositionManager.AddPreviewTextInputHandler(
                this.AssociatedObject, this.PreviewTextInput);
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.Loaded -= this.Loaded;
            this.AssociatedObject.TextChanged -= this.TextChanged;
            TextCompositionManager.RemovePreviewTextInputStartHandler(
                this.AssociatedObject, this.PreviewTextInputStart);
            TextCompositionManager.RemovePreviewTextInputUpdateHandler(
                this.AssociatedObject, this.PreviewTextInputUpdate);
            TextCompositionManager.RemovePreviewTextInputHandler(
                this.AssociatedObject, this.PreviewTextInput);
        }

        private void Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var bindingExpression = this.AssociatedObject.GetBindingExpression(TextBox.TextProperty);
            if (bindingExpression != null)
            {
                var source = resolvedSource.GetValue(bindingExpression, null);
                var sourcePropertyName = resolvedSourcePropertyName.GetValue(bindingExpression, null) as string;

                // An unresolved source (no data context yet, or a broken path) has no property
                // name and no descriptor, so there are no attributes to apply.
                var propertyDescriptor = sourcePropertyName != null ? TypeDescriptor.GetProperties(source)[sourcePropertyName] : null;
                var attributes = propertyDescriptor != null ? propertyDescriptor.Attributes : AttributeCollection.Empty;
                foreach (var attribute in attributes)
                {
                    var stringLengthAttribute = attribute as StringLengthAttribute;
                    if (stringLengthAttribute != null)
                    {
                        // For example, a StringLength of 20 on the source property limits the box
                        // to 20 typed characters.
                        this.AssociatedObject.MaxLength = stringLengthAttribute.MaximumLength;
                    }
                }
            }
        }

        private void PreviewTextInputStart(object sender, TextCompositionEventArgs e)
        {
            this.isActiveIme = true;
        }

        private void PreviewTextInputUpdate(object sender, TextCompositionEventArgs e)
        {
            // An update with empty composition text means nothing is left being composed, so
            // normal rewriting resumes.
            if (e.TextComposition.CompositionText.Length == 0)
            {
                this.isActiveIme = false;
            }
        }

        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The final text of a composition arrives here, so the flag is cleared before the
            // TextChanged it causes.
            this.isActiveIme = false;
        }

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!this.isActiveIme && !this.isActiveTextChanged)
            {
                this.isActiveTextChanged = true;
                var bindingExpression = this.AssociatedObject.GetBindingExpression(TextBox.TextProperty);
                if (bindingExpression != null)
                {
                    var text = this.AssociatedObject.Text;
                    // Caret and selection are saved before Text is replaced, because assigning
                    // Text resets them.
                    var selectionStart = this.AssociatedObject.SelectionStart;
                    var selectionLength = this.AssociatedObject.SelectionLength;

                    var source = resolvedSource.GetValue(bindingExpression, null);
                    var sourcePropertyName = resolvedSourcePropertyName.GetValue(bindingExpression, null) as string;

                    var propertyDescriptor = sourcePropertyName != null ? TypeDescriptor.GetProperties(source)[sourcePropertyName] : null;
                    var attributes = propertyDescriptor != null ? propertyDescriptor.Attributes : AttributeCollection.Empty;
                    // Converters run before filters, so a conversion such as VbStrConv.Narrow
                    // changes the characters first and the filters test the changed ones.
                    foreach (var attribute in attributes)
                    {
                        var converterAttribute = attribute as InputConverterAttribute;
                        if (converterAttribute != null)
                        {
                            text = converterAttribute.Convert(text);
                        }
                    }

                    foreach (var attribute in attributes)
                    {
                        var filter = attribute as InputTextFilterAttribute;
                        if (filter != null)
                        {
                            // Each filter sees every remaining character boxed as object and keeps
                            // it only when IsValid returns true; several filters apply one after
                            // another.
                            text = new string(text.Where(c => filter.IsValid(c)).ToArray());
                        }
                    }

                    if (text != this.AssociatedObject.Text)
                    {
                        // Moves the caret left by the net number of characters removed, wherever
                        // they were: typing 1 after ab with a letters-only filter gives ab1 with
                        // the caret at 3, then ab with the caret at 2.
                        selectionStart -= this.AssociatedObject.Text.Length - text.Length;
                        if (selectionStart < 0)
                        {
                            selectionStart = 0;
                        }

                        this.AssociatedObject.Text = text;

                        // The saved position and length are restored only if they still fit inside
                        // the new text; otherwise the TextBox keeps the position that assigning
                        // Text gave it.
                        if (selectionStart <= this.AssociatedObject.Text.Length)
                        {
                            this.AssociatedObject.SelectionStart = selectionStart;
                        }

                        if (selectionLength + this.AssociatedObject.SelectionStart <= this.AssociatedObject.Text.Length)
                        {
                            this.AssociatedObject.SelectionLength = selectionLength;
                        }
                    }
                }

                this.isActiveTextChanged = false;
            }
        }
    }
}
