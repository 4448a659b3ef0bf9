using NovelBase;
using NovelBusNodeCS;
using NovelMotionManager;
using System;
using System.Windows;

namespace NovelPPMManualControlBox.Example
{
    /// <summary>
    /// Does the station host's part: the workspace, the module's registration on the bus and the
    /// command that opens its view, against the motion-manager stand-in. Runs on Windows only.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application application = new Application();
            NovelPPMManualControlBoxModule module = new NovelPPMManualControlBoxModule();
            module.workspace = new NovelWorkspace { Title = module.ModelDisplayText };
            NovelBusNode.RegistModule(module);
            new MotionManager().Start();
            NovelBusNode host = new NovelBusNode("Host", (busNode, busMessage) => { });
            host.BroadcastMessage("ACQ_PPMManualControlBox_Command", host.BusNodeName, new byte[0]);
            application.Run(module.workspace);
        }
    }
}
