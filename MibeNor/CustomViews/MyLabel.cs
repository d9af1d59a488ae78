/*
 * Label with the app's default text color and medium font size, plus write-only switches for
 * common styling.
 */
using MibeNor.Classes.Static;
using Xamarin.Forms;
using XLabs.Forms.Controls;

namespace MibeNor.CustomViews
{
    public class MyLabel : ExtendedLabel
    {
        /// <summary>
        /// Adds or clears only the italic bit, so any bold setting already present is kept.
        /// </summary>
        public bool Italic
        {
            set
            {
                if (value)
                {
                    FontAttributes |= FontAttributes.Italic;
                }
                else
                {
                    FontAttributes &= ~FontAttributes.Italic;
                }
            }
        }

        /// <summary>
        /// Adds or clears only the bold bit, so any italic setting already present is kept.
        /// </summary>
        public bool Bold
        {
            set
            {
                if (value)
                {
                    FontAttributes |= FontAttributes.Bold;
                }
                else
                {
                    FontAttributes &= ~FontAttributes.Bold;
                }
            }
        }

        /// <summary>
        /// True uses the point label color, false returns to the default text color.
        /// </summary>
        public bool FadeText
        {
            set
            {
                if (value)
                {
                    TextColor = Color.FromHex(Constants.PointLabelColor);
                }
                else
                {
                    TextColor = Color.FromHex(Constants.FourthColor);
                }
            }
        }

        /// <summary>
        /// Only true has an effect; false does not turn an existing drop shadow off.
        /// </summary>
        public bool HasShadow
        {
            set
            {
                if (value)
                {
                    IsDropShadow = true;
                    DropShadowColor = Color.FromHex(Constants.FourthColor);
                }
            }
        }

        /// <summary>
        /// On Android the Large size is scaled by 1.5; other platforms use the Large size as is.
        /// False leaves the font size unchanged.
        /// </summary>
        public bool HasVeryLargeFont
        {
            set
            {
                if (value)
                {
                    if (DeviceHelper.IsAndroid)
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof (Label))*1.5f;
                    }
                    else
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof (Label));
                    }
                }
            }
        }
        

        public MyLabel()
        {
            TextColor = Color.FromHex(Constants.FourthColor);
            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));
        }
    }
}
