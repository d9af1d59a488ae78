using System.ComponentModel;
using PropertyChanged;
using Xamarin.Forms;

namespace MibeNor.ViewModels
{
    /// <summary>
    /// Base for the screen view models: holds the page title, the outer margin of the page root and
    /// a loading flag, with change notification woven in for every public property.
    /// </summary>
    [ImplementPropertyChanged]
    internal abstract class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Title { get; private set; }

        public Thickness RootMargin { get; private set; }

        public bool IsLoading { get; set; }

        protected BaseViewModel(string title)
        {
            Title      = title;
            // A zero margin until a derived view model picks one of the InitCustomMargin
            // overloads.
            RootMargin = new Thickness(0);
        }

        public void InitTitle(string title) => Title = title;

        protected void InitCustomMargin(double size) => RootMargin = new Thickness(size);

        protected void InitCustomMargin(double width, double height) => RootMargin = new
            Thickness(width, height);

        protected void InitCustomMargin(double left, double top, double right, double bottom) =>
            RootMargin = new Thickness(left, top, right, bottom);
    }
}
