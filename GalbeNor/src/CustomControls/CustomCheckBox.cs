/*
 * Labeled checkbox that keeps a shared list of strings in step with its checked state: checking
 * adds AssociatedText to AssociatedList, unchecking removes it, and assigning a list that already
 * contains the text checks the box. A tap anywhere on the grid toggles the box, which runs the
 * same CheckedChanged path as a direct click.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace GalbeNor.CustomControls
{
    public class CustomCheckBox : ContentView
    {
        readonly TapGestureRecognizer _tapGesture;
        readonly Label _label;
        readonly CheckBox _checkBox;
        readonly Grid _grid;

        public CustomCheckBox()
        {
            _tapGesture = new TapGestureRecognizer();

            _label = new Label
            {
                TextColor = Color.FromHex("#00607A"),
                VerticalOptions = LayoutOptions.Center
            };

            _checkBox = new CheckBox
            {
                Color = Color.FromHex("#0099A3"),
                HorizontalOptions = LayoutOptions.End
            };

            _grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star},
                    new ColumnDefinition { Width = GridLength.Star},
                }
            };

            _tapGesture.Tapped += Grid_Tapped;

            // The label binds to this control, so its text follows AssociatedText.
            _label.BindingContext = this;
            _label.SetBinding(Label.TextProperty, "AssociatedText");

            _checkBox.CheckedChanged += CustomCheckBox_CheckedChanged;

            _grid.GestureRecognizers.Add(_tapGesture);

            _grid.Children.Add(_label);
            // Label takes column 0 and checkbox column 1, each half the width.
            _grid.Children.Add(_checkBox, 1, 0);

            Content = _grid;
        }
    
        public static readonly BindableProperty AssociatedTextProperty =
            BindableProperty.Create(nameof(AssociatedText), typeof(string), typeof(CustomCheckBox));

        public string AssociatedText
        {
            get { return (string)GetValue(AssociatedTextProperty); }
            set { SetValue(AssociatedTextProperty, value); }
        }

        public static readonly BindableProperty AssociatedListProperty =
            BindableProperty.Create(nameof(AssociatedList), typeof(List<string>), typeof(CustomCheckBox), null,
                propertyChanged: OnAssociatedListPropertyChanged);

        public List<string> AssociatedList
        {
            get { return (List<string>)GetValue(AssociatedListProperty); }
            set { SetValue(AssociatedListProperty, value); }
        }

        /// <summary>
        /// Only ever checks the box, never unchecks it, and compares against AssociatedText as it
        /// stands now, so AssociatedText must be set before the list for the initial state to show.
        /// </summary>
        static void OnAssociatedListPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CustomCheckBox customCheckBox)
            {
                if (newValue is List<string> newList)
                {
                    if (newList.Contains(customCheckBox.AssociatedText))
                    {
                        // Setting IsChecked raises CheckedChanged, which finds the text already
                        // present and adds nothing.
                        customCheckBox._checkBox.IsChecked = true;
                    }
                }
            }
        }

        private void Grid_Tapped(object sender, EventArgs e)
        {
            _checkBox.IsChecked = !_checkBox.IsChecked;
        }

        /// <summary>
        /// AssociatedList is mutated in place and must be non-null before the box changes; since
        /// the list object is not replaced, the property-changed callback does not run again.
        /// </summary>
        private void CustomCheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (sender is CheckBox checkbox)
            {
                if (e.Value)
                {
                    // The Contains check keeps the text from appearing twice in the list.
                    if (!AssociatedList.Contains(AssociatedText))
                    {
                        AssociatedList.Add(AssociatedText);
                    }
                }
                else
                {
                    if (AssociatedList.Contains(AssociatedText))
                    {
                        AssociatedList.Remove(AssociatedText);
                    }
                }
            }
        }
    }
}
