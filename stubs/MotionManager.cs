// Stands in for the motion manager, the device that the module drives, which is not here: a plain
// bus node that keeps a position and a speed for each axis of the pad's table, applies each motion
// command it receives and broadcasts the axes as real-time information.
using Google.Protobuf;
using NovelBusInterface;
using NovelBusMessageDefine;
using NovelBusNodeCS;
using System.Collections.Generic;
using System.Linq;

namespace NovelMotionManager
{
    public class MotionManager
    {
        private static readonly MotionAxis[] TableAxes =
        {
            MotionAxis.AxisTabX1, MotionAxis.AxisTabX2, MotionAxis.AxisTabY1, MotionAxis.AxisTabY2,
            MotionAxis.AxisTabA1, MotionAxis.AxisTabA2, MotionAxis.AxisTabUpper, MotionAxis.AxisTabUnder,
            MotionAxis.AxisGantry, MotionAxis.AxisTabSpt, MotionAxis.AxisTabSptAst,
        };

        private readonly MotionRealTimeInfo axes = new MotionRealTimeInfo();
        private readonly NovelBusNode node;

        public MotionManager()
        {
            foreach (MotionAxis axis in TableAxes)
                axes.VecMotionRealtimeInfo.Add(new AxisRealTimeInfo { EAxis = axis });
            node = new NovelBusNode("MotionManager", OnReceiveMessage);
        }

        /// <summary>
        /// Reports the axes once, then takes motion commands.
        /// </summary>
        public void Start()
        {
            Broadcast();
            node.SubscribeMessage(new List<string> { "ACQServer_MotionCtrl_Command" });
        }

        private void OnReceiveMessage(INovelBusNode busNode, BusMessage busMessage)
        {
            foreach (MotionCtrlContent content in MotionCtrlCmd.Parser.ParseFrom(busMessage.pData).MotionCtrlList)
            {
                AxisRealTimeInfo axis = axes.VecMotionRealtimeInfo.FirstOrDefault(info => info.EAxis == content.ECtrlAxis);
                if (axis == null)
                    continue;
                if (content.CtrlType == MotionCtrlType.CtrlStop)
                {
                    axis.FSpeed = 0;
                }
                else
                {
                    axis.FPosition = content.FPostion;
                    axis.FSpeed = content.FSpeed;
                }
            }
            Broadcast();
        }

        private void Broadcast()
        {
            node.BroadcastMessage("MotionManager_RealTimeMoitonInfo_Event", node.BusNodeName, axes.ToByteArray());
        }
    }
}
