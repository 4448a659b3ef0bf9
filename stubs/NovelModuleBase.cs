// Stands in for the station framework's module base class, which is the maker's and not here:
// only the members that the module uses.
using NovelBase;
using NovelBusInterface;
using NovelBusMessageDefine;
using System.Windows.Controls;

namespace NovelModuleBaseNS
{
    public abstract class NovelModuleBase
    {
        /// <summary>
        /// Set by the host; AddView shows this module's view in it.
        /// </summary>
        public NovelWorkspace workspace;

        public Control ModuleControlPanel { get; set; }

        /// <summary>
        /// The node this module was registered on, kept by OnRegistResult.
        /// </summary>
        public INovelBusNode BusNode { get; private set; }

        public abstract string ModelName { get; }

        public abstract string ModelDisplayText { get; }

        public abstract string ModuleIconFile { get; }

        public abstract bool StartOnLoad { get; }

        public abstract UserControl CreateView();

        public virtual void OnRegistResult(INovelBusNode busNode, bool bSuccess, string strErrorInfo)
        {
            BusNode = busNode;
        }

        public virtual void OnReceiveMessage(INovelBusNode busNode, BusMessage busMessage)
        {
        }
    }
}
