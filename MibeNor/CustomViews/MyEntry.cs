using MibeNor.Classes.Static;
using Xamarin.Forms;

namespace MibeNor.CustomViews
{
    /// <summary>
    /// Text entry with a plain keyboard and default colors set by ResetColors, plus bindable-style
    /// switches for a gray-background look, select-all-on-focus and a log-in style. The public
    /// HasGrayBackround setter changes colors and writes through the private hasGrayBackround
    /// property, which raises notifications for both property names.
    /// </summary>
    public class MyEntry : Entry
    {
        private bool selectAllOnFocus;
        private bool _hasGrayBackround;

        public bool HasGrayBackround
        {
            get
            {
                return hasGrayBackround;
            }
            set
            {
                // Compares via the getter, which reads the private property and so the backing
                // field.
                if (HasGrayBackround == value)
                {
                    return;
                }
                hasGrayBackround = value;
                // Only a true value changes colors; setting it to false leaves the current colors
                // in place.
                if (value)
                {
                    PlaceholderColor = Color.FromHex(Constants.WhiteColor);
                    TextColor = Color.FromHex(Constants.SecondaryColor);

                    // The background color is changed only on iOS; on other platforms only the
                    // text and placeholder colors change.
                    if (DeviceHelper.IsiOS)
                    {
                        BackgroundColor = Color.FromHex(Constants.FourthColor);
                    }
                }
                OnPropertyChanged();
            }
        }

        private bool hasGrayBackround
        {
            get { return _hasGrayBackround; }
            set
            {
                if (_hasGrayBackround == value)
                {
                    return;
                }
                _hasGrayBackround = value;
                // Raises the notification for the public name as well, so bindings to
                // HasGrayBackround see the change.
                OnPropertyChanged("HasGrayBackround");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stores the flag and notifies listeners; no selection behavior is applied in this class.
        /// </summary>
        public bool SelectAllOnFocus
        {
            get
            {
                return selectAllOnFocus;
            }
            set
            {
                if (selectAllOnFocus == value)
                {
                    return;
                }
                selectAllOnFocus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Write-only switch: true applies the primary text color and bold font, false does
        /// nothing.
        /// </summary>
        public bool IsForLogIn
        {
            set
            {
                if (!value)
                {
                    return;
                }
                TextColor = Color.FromHex(Constants.PrimaryColor);
                FontAttributes = FontAttributes.Bold;
            }
        }

        public MyEntry()
        {
            Keyboard = Keyboard.Plain;
            ResetColors();
        }

        /// <summary>
        /// Default look, also the starting point before any of the switches above are applied.
        /// </summary>
        void ResetColors()
        {
            PlaceholderColor = Color.FromHex(Constants.FourthColor);
            TextColor = Color.FromHex(Constants.BlackColor);
            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry));
        }
    }
}
