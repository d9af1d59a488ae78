/*
 * Prepares the login page: margins scaled to the screen height, a taller logo offset on iPhone X,
 * and saved credentials restored when remember-me was set.
 */
using PropertyChanged;
using MibeNor.Classes.Static;
using MibeNor.Extensions;
using MibeNor.Helpers;
using Xamarin.Forms;

namespace MibeNor.ViewModels
{
    internal class LogInPageViewModel : BaseViewModel
    {
        public Thickness LogoMargin { get; private set; }
        public string    UserName   { get; set; }
        public string    Password   { get; set; }
        public bool      RememberMe { get; set; }
        
        public LogInPageViewModel() : base("")
        {
            InitSizes();
            InitCredentials();

            if (DeviceHelper.IsiPhoneX)
            {
                LogoMargin = new Thickness(0, 50, 0, 0);
            }
            else
            {
                LogoMargin = new Thickness(0, 20, 0, 0);
            }
        }
        
        private void InitSizes()
        {
            const int widthSize = 0;
            // Three percent of the view height, e.g. 24 for a height of 800, applied to top and
            // bottom with no side margin.
            var       topSize   = DeviceHelper.ViewMaxHeight * 0.03;

            InitCustomMargin(widthSize, topSize, widthSize, topSize);
        }

        private void InitCredentials()
        {
            if (Settings.RememberMe)
            {
                RememberMe = true;
                UserName   = Settings.UserName;
                // The stored password passes through DecodeString before it fills the field.
                Password   = Settings.Password.DecodeString();
            }
        }
    }
}
