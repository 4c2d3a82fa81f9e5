/*
 * Builds WPF controls for the installer pages with one shared look: a common text color, fixed
 * margins and padding, and a bold filled button style. Pages add the returned controls to their
 * own panels. AddTitleAndErrorPanel appends a heading, a separator and a hidden error list to a
 * page panel and hands back the list, which ShowError later fills and reveals. Each call creates
 * new controls and new brushes, so pages share no state.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PeldeLin.Labguard.Installer
{
    public static class PageUtils
    {
        /// <summary>
        /// When no foreground is given, the label uses the common text color. Long text wraps at
        /// 760 pixels instead of widening the page.
        /// </summary>
        public static TextBlock NewLabel(string text, Brush Foreground = null, int fontSize = 16)
        {
            return new TextBlock
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(8, 8, 0, 0),
                Text = text,
                FontSize = fontSize,
                Foreground = Foreground ?? new SolidColorBrush(Color.FromRgb(68, 95, 113)),
                FontWeight = FontWeights.Bold,
                MaxWidth = 760,
                TextWrapping = TextWrapping.Wrap
            };
        }

        /// <summary>
        /// Input fields are indented 40 pixels past the labels and are at least 400 pixels wide, so
        /// several fields on one page line up in a column.
        /// </summary>
        public static TextBox NewTextBox(string defaultValue = null)
        {
            return new TextBox
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                MinWidth = 400,
                Margin = new Thickness(40, 8, 0, 8),
                TextWrapping = TextWrapping.Wrap,
                Text = defaultValue,
                FontSize = 14,
                Foreground = new SolidColorBrush(Color.FromRgb(68, 95, 113)),
                Padding = new Thickness(8, 8, 8, 8)
            };
        }

        public static PasswordBox NewPasswordBox(string defaultValue = null)
        {
            return new PasswordBox
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                MinWidth = 400,
                Margin = new Thickness(40, 8, 0, 8),
                Password = defaultValue,
                FontSize = 14,
                Foreground = new SolidColorBrush(Color.FromRgb(68, 95, 113)),
                Padding = new Thickness(8, 8, 8, 8)
            };
        }

        /// <summary>
        /// Passing null, which is the default, shows the box in its indeterminate state rather than
        /// unchecked.
        /// </summary>
        public static CheckBox NewCheckBox(bool? isChecked = null)
        {
            return new CheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(40, 12, 0, 0),
                FontSize = 16,
                Foreground = new SolidColorBrush(Color.FromRgb(68, 95, 113)),
                Padding = new Thickness(8, 8, 8, 8),
                IsChecked = isChecked
            };
        }

        /// <summary>
        /// Returns the radio button and its label side by side in a panel. The radio button also
        /// comes back through the out parameter, so the caller can read IsChecked later. Radio
        /// buttons created with the same groupName are mutually exclusive: checking one clears the
        /// others.
        /// </summary>
        internal static StackPanel NewRadio(string groupName, string content, bool isChecked, out RadioButton radio)
        {
            var panel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                VerticalAlignment = VerticalAlignment.Center
            };

            radio = new RadioButton
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(40, 12, 0, 8),
                Padding = new Thickness(8, 8, 0, 8),
                IsChecked = isChecked,
                GroupName = groupName
            };

            panel.Children.Add(radio);
            // The label is a separate TextBlock from NewLabel, so it keeps the common label style
            // and wrapping.
            panel.Children.Add(NewLabel(content));

            return panel;
        }

        public static Separator NewSeparator()
        {
            return new Separator
            {
                VerticalAlignment = VerticalAlignment.Bottom,
                Background = new SolidColorBrush(Color.FromRgb(68, 95, 113))
            };
        }

        /// <summary>
        /// Without a label, the button reads the localized btn_next text, or shows the key itself
        /// if that resource is missing. The handler is attached before the button is returned, so
        /// the caller does not need to wire Click.
        /// </summary>
        public static Button NewButton(RoutedEventHandler onClick, string label = null)
        {
            Button button = new Button
            {
                Content = label ?? I18N.Get("btn_next"),
                MinWidth = 100,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(10, 10, 10, 10),
                Background = new SolidColorBrush(Color.FromRgb(56, 116, 150)),
                Foreground = Brushes.White,
                FontSize = 14,
                FontWeight = FontWeights.Bold,
                Padding = new Thickness(8, 8, 8, 8)
            };

            button.Click += onClick;

            return button;
        }

        /// <summary>
        /// Buttons are laid out left to right in argument order, and the whole row is aligned to
        /// the right edge.
        /// </summary>
        internal static StackPanel NewButtonPanel(params Button[] buttons)
        {
            var panel = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(0, 0, 0, 0)
            };

            foreach (var btn in buttons)
                panel.Children.Add(btn);

            return panel;
        }

        /// <summary>
        /// The order matters: heading, separator, then error list. This puts errors just under the
        /// page heading and above any controls the caller adds afterwards. The heading is created
        /// at 16 points and then raised to 18. Keep the returned list to pass to ShowError.
        /// </summary>
        public static ListView AddTitleAndErrorPanel(StackPanel panel, string title)
        {
            TextBlock txtblock = NewLabel(title, null, 16);
            txtblock.FontSize += 2;
            txtblock.Margin = new Thickness(16, 8, 0, 0);
            panel.Children.Add(txtblock);

            Separator separator = NewSeparator();
            panel.Children.Add(separator);

            ListView txtError = NewErrorPanel();
            panel.Children.Add(txtError);

            return txtError;
        }

        /// <summary>
        /// The list starts collapsed, so it takes no layout space until ShowError makes it visible.
        /// </summary>
        public static ListView NewErrorPanel()
        {
            return new ListView
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top,
                Margin = new Thickness(40, 8, 0, 8),
                FontSize = 14,
                Foreground = Brushes.DarkRed,
                BorderBrush = Brushes.DarkRed,
                Background = new SolidColorBrush(Color.FromRgb(255, 218, 218)),
                Visibility = Visibility.Collapsed,
                Padding = new Thickness(8, 8, 8, 8)
            };
        }

        /// <summary>
        /// Replaces any earlier errors with this single message, which is shown without a bullet.
        /// </summary>
        public static void ShowError(ListView target, string error)
        {
            target.Items.Clear();
            target.Items.Add(error);
            target.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Each message gets a bullet prefix. With null, the old items are cleared but Visibility
        /// stays as it was, so a panel shown earlier remains visible and empty. An empty non-null
        /// list also shows an empty panel.
        /// </summary>
        public static void ShowError(ListView target, IEnumerable<string> errors)
        {
            target.Items.Clear();
            if (errors != null)
            {
                foreach (string msg in errors)
                {
                    target.Items.Add("• " + msg);
                }
                target.Visibility = Visibility.Visible;
            }
        }
    }
}
