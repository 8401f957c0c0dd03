// Stand-in for GalaSoft.MvvmLight's ViewModelBase (MvvmLight is not served by the registry):
// INotifyPropertyChanged with RaisePropertyChanged(string).
using System.ComponentModel;

namespace GalaSoft.MvvmLight
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
