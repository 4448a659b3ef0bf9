// Stands in for the station host's workspace, which is the maker's and not here: one window that
// shows the view of the module added last.
using NovelModuleBaseNS;
using System.Windows;

namespace NovelBase
{
    public class NovelWorkspace : Window
    {
        public void AddView(NovelModuleBase module)
        {
            Content = module.CreateView();
        }
    }
}
