/*
 * A spin box for whole numbers built entirely in code. A text box and two repeat buttons all work
 * through the Value dependency property, and its coercion keeps every value at 1 or above, whether
 * it comes from typing, the buttons or a binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace iPrintLite
{
    /// <summary>
    /// Spin box for a whole number of at least 1: a text box with up and down buttons
    /// </summary>
    public class NumericUpDown : UserControl
    {
        /// <summary>
        /// The default is 1. BindsTwoWayByDefault means a binding on Value writes back to its
        /// source without needing Mode=TwoWay. CoerceValue runs on every set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(NumericUpDown),
            new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, null, CoerceValue));

        public NumericUpDown()
        {
            TextBox textBox = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };
            // The PropertyChanged trigger pushes each keystroke into Value rather than waiting for
            // the box to lose focus.
            textBox.SetBinding(TextBox.TextProperty, new Binding("Value") { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            RepeatButton upButton = new RepeatButton { Content = "\u25B2", FontSize = 7 };
            // A RepeatButton keeps raising Click while it is held down. Stepping down stops at 1
            // because of coercion.
            upButton.Click += (s, e) => Value++;
            RepeatButton downButton = new RepeatButton { Content = "\u25BC", FontSize = 7 };
            downButton.Click += (s, e) => Value--;

            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition());
            // The buttons share a fixed 18-pixel column, with the up button in the top row and the
            // down button in the bottom row. The text box spans both rows.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18) });
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            Grid.SetRowSpan(textBox, 2);
            Grid.SetColumn(upButton, 1);
            Grid.SetColumn(downButton, 1);
            Grid.SetRow(downButton, 1);
            grid.Children.Add(textBox);
            grid.Children.Add(upButton);
            grid.Children.Add(downButton);
            Content = grid;
        }

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static object CoerceValue(DependencyObject d, object value)
        {
            // For example, 0 or -3 becomes 1, and 5 stays 5.
            return (int)value < 1 ? 1 : value;
        }
    }
}
