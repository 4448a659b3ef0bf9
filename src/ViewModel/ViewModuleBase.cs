/*
 * Base for bindable view models; the handler is copied to a local first, so an unsubscribe after
 * the null check cannot cause a null call.
 */
using System.ComponentModel;

namespace NovelPPMManualControlBox.ViewModel
{
    public class ViewModuleBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
