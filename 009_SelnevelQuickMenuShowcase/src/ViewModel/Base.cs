/*
 * View-model base combining DependencyObject with INotifyPropertyChanged; subclasses call
 * OnPropertyChanged with the changed property's name.
 */
using System.ComponentModel;
using System.Windows;

namespace Selnevel.QuickMenu.Showcase.ViewModel
{
    public class Base : DependencyObject, INotifyPropertyChanged
    {
        #region プロパティ

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a concurrent unsubscribe cannot null it between the check and
            // the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                PropertyChangedEventArgs args = new PropertyChangedEventArgs(propertyName);
                handler(this, args);
            }
        }
        #endregion.
    }
}
