/*
 * Bridges a manual control box panel to the motion and acquisition services over the message bus.
 * Bus messages arrive in OnReceiveMessage: two commands show the panel, a state event stores the
 * acquisition state, and real-time axis events set the status flags and push each axis's position
 * and speed into the view model rows through ChangePosition. The button methods build a
 * MotionCtrlCmd or AcquisitionCtrl, stamp it with a time-based UID and broadcast it. Which axes a
 * button drives depends on the flags from the latest real-time event. BtnTurnToMotion picks its
 * target message from the flag set by whichever command last opened the panel.
 */
using NovelModuleBaseNS;
using NovelPPMManualControlBox.UI;
using NovelPPMManualControlBox.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using NovelBusInterface;
using NovelBusMessageDefine;
using NovelLogManagement;
using NovelBusNodeCS;
using NovelBase;
using Google.Protobuf;

namespace NovelPPMManualControlBox
{
    /// <summary>
    /// A bus module that serves one shared panel and keeps per-instance flags. The flags are
    /// written by bus handlers and read by the button methods, so the latest received event decides
    /// what each button sends.
    /// </summary>
    public class NovelPPMManualControlBoxModule : NovelModuleBase
    {

        /// <summary>
        /// The panel is created once, with the module. Every CreateView call returns this same
        /// instance rather than a new control, so UI state kept in the panel survives the view
        /// being closed and opened again.
        /// </summary>
        private  ManualControlBoxPanel controlBoxPanel = new ManualControlBoxPanel();
      

        private UserControl _userControl = new UserControl();

        /// <summary>
        /// Assigned in the constructor, so Instance returns the most recently constructed module.
        /// It is null until the first construction.
        /// </summary>
        static NovelPPMManualControlBoxModule registerModule;
      

        /// <summary>
        /// Written only by the real-time handler, for each axis entry. It is false when that
        /// entry's axis is AxisFireUp or AxisFireDown and true for any other axis. It picks the Y
        /// axes (true) or the X axes (false) in the approach, retreat and their stop methods.
        /// </summary>
        private bool status = false;//true为透视，false荧光屏
        /// <summary>
        /// Written only by the real-time handler. It is false for AxisFireUp, AxisFireDown and
        /// AxisCameraUp entries and true for all other axes. The up, down, head-swing, C-axis and
        /// exit methods only fill in their axis fields when it is true.
        /// </summary>
        private bool statusUp = false;//测片是否上升
        /// <summary>
        /// Starts false and is set true by the first real-time entry. Nothing in this class sets it
        /// back to false. Until then, Probe sends nothing, Positioning leaves CtrlType unset, and
        /// CwPush, CcwPush, TableDown and TableLow leave their content empty.
        /// </summary>
        private bool statusAll = false;//平台轴状态

        public override string ModelName
        {
            get { return "NovelPPMManualControlBoxModule"; }
        }

        public override string ModelDisplayText
        {
            get
            { return "PPM手控盒"; }
        }

        /// <summary>
        /// Get-only auto-property that this class never assigns, so it returns null.
        /// </summary>
        public override string ModuleIconFile { get; }

        /// <summary>
        /// True tells the module base to start this module when it loads, so it subscribes to the
        /// bus without waiting for a user action.
        /// </summary>
        public override bool StartOnLoad
        {
            get { return true; }
        }

        /// <summary>
        /// Both panel-opening bus commands call this before workspace.AddView(this), so the panel
        /// is made visible again before it is shown.
        /// </summary>
        public override UserControl CreateView()
        {
            // 返回 hides the panel; opening the view again shows it.
            controlBoxPanel.Visibility = System.Windows.Visibility.Visible;
            return controlBoxPanel;
        }

        /// <summary>
        /// Static accessor that other code can use to reach the registered module and its button
        /// methods without holding a reference.
        /// </summary>
        public static NovelPPMManualControlBoxModule Instance { get => registerModule; }

        /// <summary>
        /// Records which bus command last opened the panel: false after
        /// ACQ_PPMManualControlBox_Command, true after ACQ_PPMChangeMotionControl_Command.
        /// BtnTurnToMotion reads it to choose the message it broadcasts.
        /// </summary>
        private bool _IsMotion = false;
        private PPMTurntoPanelInfo turntoPanelInfo = new PPMTurntoPanelInfo();
        /// <summary>
        /// Creates an empty placeholder control for ModuleControlPanel and publishes this instance
        /// through Instance.
        /// </summary>
        public NovelPPMManualControlBoxModule()
        {
            ModuleControlPanel = new System.Windows.Controls.Control();
            registerModule = this;
            // status flags and statusAll are still false at this point, so Probe(1) builds its
            // AcquisitionCtrl but broadcasts nothing. No dose command leaves the constructor,
            // whatever ProbeStep holds.
            if (PPMManualControlViewModel.Instance.ProbeStep == 1)
            {
                Probe(1);
            }
        }

        /// <summary>
        /// Runs after the bus has answered the registration. Subscription happens only when
        /// bSuccess is true, so a failed registration leaves the module receiving none of the
        /// messages handled below.
        /// </summary>
        public override void OnRegistResult(INovelBusNode busNode, bool bSuccess, string strErrorInfo)
        {
            base.OnRegistResult(busNode, bSuccess, strErrorInfo);
            if (bSuccess)
            {
                // IDs listed here with no case in OnReceiveMessage (ACQ_PPMMotionControl_Command
                // and ACQ_SERVER_MSG_STATE_CHANGE) are delivered but fall through the switch
                // without effect.
                List<string> MessageIdList = new List<string>();
                MessageIdList.Add("ACQ_PPMChangeMotionControl_Command");
                MessageIdList.Add("MotionManager_RealTimeMoitonInfo_Event");
                MessageIdList.Add("ACQ_PPMManualControlBox_Command");
                MessageIdList.Add("ACQ_PPMMotionControl_Command");
                MessageIdList.Add("ACQ_SERVER_MSG_STATE_CHANGE");
                MessageIdList.Add("AcqManager_StateChg_Event");
                // The cast assumes BusNode is a NovelBusNode; every broadcast in this class makes
                // the same assumption. A non-zero iRet is not acted on.
                int iRet = ((NovelBusNode)BusNode).SubscribeMessage(MessageIdList);
                if (iRet != 0)
                {

                }
            }
        }
        /// <summary>
        /// Scratch strings written per axis by the real-time handler and cleared after each entry.
        /// They hold no state between entries or between messages.
        /// </summary>
        private string _fposition { get; set; }
        private string _fspeed { get; set; }



        #region 手控盒操作


        /// <summary>
        /// Dispatches on the message ID. The panel and state cases marshal onto the UI thread with
        /// Dispatcher.Invoke, which blocks the bus thread until the UI thread has run the action.
        /// Unknown IDs are ignored.
        /// </summary>
        public override void OnReceiveMessage(INovelBusNode busNode, BusMessage busMessage)
        {
            switch (busMessage.sMessageID)
            {
               
                // Opens the panel for manual box control and clears _IsMotion, so a later
                // BtnTurnToMotion broadcasts ACQ_PPMMotionControl_Command.
                case "ACQ_PPMManualControlBox_Command":
                    {

                        // CreateView sets Visibility on a WPF control, so it must run on the UI
                        // thread. That is why this case is marshalled instead of running on the
                        // bus thread.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {

                            _IsMotion = false;

                            CreateView();
                            workspace.AddView(this);
                        }));
                    }
                    break;
                // Stores the acquisition manager's current state so BtnTurnToMotion can send it
                // back in PPMTurntoPanelInfo.NCurrState.
                case "AcqManager_StateChg_Event":
                    {

                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // Parsing happens inside the dispatcher action. A malformed payload
                            // makes the protobuf parser throw there, and Invoke rethrows the
                            // exception on the bus thread.
                            var startCollectCmd = CommonStateChg.Parser.ParseFrom(busMessage.pData);
                            _state = startCollectCmd.NCurrState;

                        }));
                    }

                    break;
                // Same as the manual box case, but sets _IsMotion to true, so BtnTurnToMotion will
                // broadcast ACQ_PPMImageCollectControl_Command instead.
                case "ACQ_PPMChangeMotionControl_Command":
                    {

                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            _IsMotion = true;
                            CreateView();
                            workspace.AddView(this);
                        }));
                    }
                    break;


                // The real-time handler runs on the bus thread. Only ChangePosition marshals to
                // the dispatcher, so the status flags and the _fposition and _fspeed scratch fields
                // are written from this thread.
                case "MotionManager_RealTimeMoitonInfo_Event":
                    // A message can carry any number of axis entries. An empty list leaves every
                    // flag and every view row unchanged.
                    MotionRealTimeInfo motionRealTimeInfo = MotionRealTimeInfo.Parser.ParseFrom(busMessage.pData);
                    // The flags are overwritten for each entry, so after the loop they reflect
                    // only the last entry in the list. Example: entries for AxisTabX1 then
                    // AxisFireUp leave status false and statusUp false.
                    foreach (var axisRealTimeInfo in motionRealTimeInfo.VecMotionRealtimeInfo)
                    {
                        // status is true for every axis other than AxisFireUp and AxisFireDown.
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisFireUp || axisRealTimeInfo.EAxis == MotionAxis.AxisFireDown)
                        {
                            status = false;
                        }
                        else
                        {
                            status = true;
                        }
                        // statusUp excludes one more axis than status, AxisCameraUp, so an
                        // AxisCameraUp entry gives status true but statusUp false.
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisFireUp || axisRealTimeInfo.EAxis == MotionAxis.AxisFireDown || axisRealTimeInfo.EAxis == MotionAxis.AxisCameraUp)
                        {
                            statusUp = false;
                        }
                        else
                        {
                            statusUp = true;
                        }
                        // Any entry at all makes statusAll true, and it stays true for the
                        // module's lifetime.
                        statusAll = true;//平台
                       #region
                        // Each table, translation, rotation and gantry axis maps to a fixed row
                        // tag that ChangePosition matches against PositionLine.PositionType. An
                        // axis not listed here, such as AxisFireUp, updates the flags but no row.
                        // Renaming a tag means changing the matching PositionType value as well.
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabSpt)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinTabSpt");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabUpper)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinTabUpper");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabUnder)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinTabUnder");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabSptAst)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinTabSptAst");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabX1)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinX1");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabY1)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinY1");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabX2)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinX2");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabY2)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinY2");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabA1)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinA1");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisTabA2)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinA2");
                            }
                        }
                        if (axisRealTimeInfo.EAxis == MotionAxis.AxisGantry)
                        {
                            _fposition = axisRealTimeInfo.FPosition.ToString();
                            _fspeed = axisRealTimeInfo.FSpeed.ToString();
                            if (_fposition != null && _fspeed != null)
                            {
                                ChangePosition(_fposition, _fspeed, "SinGantry");
                            }
                        }
                        // Cleared before the next entry so one axis's values are never seen while
                        // handling another.
                        _fposition = null;
                        _fspeed = null;
                        
                       #endregion

                    }
                    break;
            }
        }



        /// <summary>
        /// Packs the local time into a decimal number by appending two digits per field: year*10^10
        /// + month*10^8 + day*10^6 + hour*10^4 + minute*10^2 + second. For a time of 9:05:30, the
        /// number ends in 090530. The value has 14 digits and fits easily in a ulong. Every command
        /// created within the same second gets the same UID.
        /// </summary>
        protected ulong GenerateNCmdUID()
        {
            DateTime now = DateTime.Now;
            ulong ncmdid = 0;
            ncmdid += Convert.ToUInt64(now.Year);
            // Multiplying by 100 shifts the digits left by two places before the next field is
            // added. This only works because each later field is below 100.
            ncmdid *= 100;
            ncmdid += Convert.ToUInt64(now.Month);
            ncmdid *= 100;
            ncmdid += Convert.ToUInt64(now.Day);
            ncmdid *= 100;
            ncmdid += Convert.ToUInt64(now.Hour);
            ncmdid *= 100;
            ncmdid += Convert.ToUInt64(now.Minute);
            ncmdid *= 100;
            ncmdid += Convert.ToUInt64(now.Second);
            return ncmdid;
        }
        /// <summary>
        /// Holds the last NCurrState from AcqManager_StateChg_Event. It stays 0 until that event
        /// arrives.
        /// </summary>
        private ulong _state { get; set; }

        #region 手控盒

        /// <summary>
        /// 模板进近
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void ProbeApproaChing(int _det,bool _ispress)
        {
            // Every button method follows one pattern: build a command with a fresh UID, fill one
            // content (and a second one when _det is 3), add the contents, broadcast them as
            // ACQServer_MotionCtrl_Command from this node, and log the command. Here status picks
            // the Y1/Y2 pair or the X1/X2 pair. _ispress picks a fixed absolute step or a
            // press-held point move.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            // The same _det means the Y axes when status is true and the X axes when it is false.
            // The result depends on which axis the last real-time entry reported.
            if (status)//true为透视，false荧光屏
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        // A release or click sends CtrlAbsolute with position -5 and speed 50.
                        // ProbeApproaLeve uses +5 for the opposite direction.
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = -5;
                        motionCtrlContents.FSpeed = 50;
                        // For _det 3, the second content is added here and the first at the end,
                        // so the list order is Y2 then Y1. Any _det other than 1 to 3 returns
                        // before anything is broadcast.
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    // While pressed, only the axis and CtrlPointMove are set. Position and speed
                    // keep their defaults, and the matching Stop method ends the motion.
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }

                }
            }
            else
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = -5;
                        motionCtrlContents.FSpeed = 50;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;

                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;

                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
            }
            // Added last on every path that reaches here. For a single axis, this is the only
            // entry in the list.
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 模板进近停止
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void StopProbeApproaChing(int _det)
        {
            // Sends CtrlStop for the axes ProbeApproaChing moves. When status is false, it ignores
            // _det and always stops both X1 and X2.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (status)//true为透视，false荧光屏
            {
                if (_det == 1)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 2)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 3)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                    motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabY2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);

                }
            }
            else
            {
                // Both X axes are stopped regardless of _det, so a stop for either X axis also
                // halts the other one.
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 模板退远
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void ProbeApproaLeve(int _det,bool _ispress)
        {
            // Mirrors ProbeApproaChing with +5 instead of -5. While pressed, it uses CtrlContinuum
            // instead of CtrlPointMove, so both methods can drive the same axes in opposite
            // directions.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (status)//true为透视，false荧光屏
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 3)
                    {
                        // Here the Y1 content is the one added first, giving the order Y1 then Y2.
                        // The pressed branch below assigns them the other way round and gives Y2
                        // then Y1.
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = 5;
                        motionCtrlContents.FSpeed = 50;
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    // CtrlContinuum, with no position or speed set, is the press-held motion of
                    // this direction. It is paired with StopProbeApproaLeve.
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabY2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
            }
            else
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = 5;
                        motionCtrlContents.FSpeed = 50;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;

                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;

                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 模板退远停止
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void StopProbeApproaLeve(int _det)
        {
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (status)//true为透视，false荧光屏
            {
                if (_det == 1)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 2)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 3)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabY1;
                    motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabY2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);

                }
            }
            else
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 模板升高测片不升高
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void BtnProbeApproaUp(int _det, bool _ispress)
        {
            // Moves only the X1/X2 pair. statusUp, not status, decides whether the axis fields are
            // filled: +5 at speed 50 for a click, CtrlContinuum while pressed. For _det 3, the
            // order is X1 then X2.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            // With statusUp false, no axis or type is assigned, but the content is still added and
            // broadcast below.
            if (statusUp)
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 3)
                    {
                        // The X1 content is the one added first here, so a _det 3 command lists X1
                        // before X2.
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 50;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = 5;
                        motionCtrlContents.FSpeed = 50;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 模板升高停止
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void StopBtnProbeApproaUp(int _det)
        {
            // Has no status check, unlike BtnProbeApproaUp, so the stop for X1, X2 or both is
            // always filled in.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                if (_det == 1)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 2)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 3)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                    motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);

                }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 模板降低测片不降低
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void ProbeApproaDown(int _det, bool _ispress)
        {
            // The downward counterpart of BtnProbeApproaUp: -5 at speed 50 for a click,
            // CtrlPointMove while pressed. Both methods are gated on statusUp. For _det 3, the
            // order is X2 then X1.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusUp)
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 50;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = -5;
                        motionCtrlContents.FSpeed = 50;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    // Downward press-hold uses CtrlPointMove, while upward uses CtrlContinuum. The
                    // same pairing appears in the approach and retreat methods.
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 模板降低停止
        /// </summary>
        /// <param name="_det">荧光屏选中1  测片2 都选中3</param>
        public void StopProbeApproaDown(int _det)
        {
            // The same stop content as StopBtnProbeApproaUp. Either stop halts the X axes
            // whichever direction they were moving.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                if (_det == 1)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 2)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                }
                else if (_det == 3)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabX1;
                    motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabX2;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                    motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);

                }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 机械手前进（也是治疗车）
        /// </summary>
        public void TableGo(int _det,bool _ispress)
        {
            // Drives AxisTabUpper with no flag check. _det is not read. A click sends CtrlAbsolute
            // 50 at speed 50, a press sends CtrlContinuum.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID =GenerateNCmdUID();
            if (_ispress==false)
            {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabUpper;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                    motionCtrlContent.FPostion = 50;
                    motionCtrlContent.FSpeed = 50;
            }
            else
            {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabUpper;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 机械手前进的停止（也是治疗车）
        /// </summary>
        public void StopTableGo()
        {
            // Stops AxisTabUpper. The content is identical to StopTableDown's, since TableGo and
            // TableDown drive the same axis.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabUpper;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 机械手旋转 CW向前向前CCW向回（也是治疗车）
        /// </summary>
        public void CwPush(bool _ispress)//顺
        {
            // Gantry rotation in the positive direction, gated on statusAll: +45 at speed 50 for a
            // click, CtrlContinuum while pressed.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusAll)
            {
                if (_ispress == false)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                    // This is a larger step than MainSlewing's +5 at speed 6 on the same gantry
                    // axis.
                    motionCtrlContent.FPostion = 45;
                    motionCtrlContent.FSpeed = 50;
                }
                else
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 机械手旋转停止
        /// </summary>
        public void StopCwPush()
        {
            // Sends CtrlStop on AxisGantry. The content is identical to StopMainSlewing and
            // StopOutMainSlewing, so any of them halts gantry motion started by CwPush, CcwPush,
            // MainSlewing or OutMainSlewing.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 机械手旋转 CW向前向前CCW向回（也是治疗车）
        /// </summary>
        public void CcwPush(bool _ispress)
        {
            // Negative counterpart of CwPush: -45 at speed 50 for a click, CtrlPointMove while
            // pressed, also gated on statusAll.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusAll)
            {
                if (_ispress == false)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                    motionCtrlContent.FPostion = -45;
                    motionCtrlContent.FSpeed = 50;
                }
                else
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 平台下降
        /// </summary>
        public void TableDown(int _det,bool _ispress)
        {
            // Moves AxisTabUpper the opposite way from TableGo: -50 at speed 50 for a click,
            // CtrlPointMove while pressed. Unlike TableGo, it is gated on statusAll, and _det is
            // not read.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusAll)
            {
                if (_ispress == false)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabUpper;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                    motionCtrlContent.FPostion = -50;
                    motionCtrlContent.FSpeed = 50;
                }
                else
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabUpper;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 平台停止
        /// </summary>
        public void StopTableDown()
        {
            // Stops AxisTabUpper, the axis shared with TableGo.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabUpper;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 平台上升
        /// </summary>
        public void TableUP(int _det,bool _ispress)
        {
            // Drives AxisTabSpt with no flag check. _det is not read. A click sends +5 at speed
            // 50, a press sends CtrlContinuum.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (_ispress == false)
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabSpt;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                motionCtrlContent.FPostion = 5;
                motionCtrlContent.FSpeed = 50;
            }
            else
            {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabSpt;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 平台上升停止
        /// </summary>
        public void StopTableUP()
        {
            // Stops AxisTabSpt. The content is identical to StopTableLow's.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabSpt;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 平台下降
        /// </summary>
        public void TableLow(int _det,bool _ispress)
        {
            // Opposite direction of TableUP on AxisTabSpt: -5 at speed 50 for a click,
            // CtrlPointMove while pressed, gated on statusAll.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusAll)
            {
                if (_ispress == false)
                {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabSpt;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                    motionCtrlContent.FPostion = -5;
                    motionCtrlContent.FSpeed = 50;
                }
                else
                {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabSpt;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 平台下降停止
        /// </summary>
        public void StopTableLow()
        {
            // Stops AxisTabSpt, the axis shared with TableUP.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabSpt;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }

        /// <summary>
        /// 模板退出
        /// </summary>
        public void Uninstall()
        {
            // Sends CtrlPush on AxisCameraExit when statusUp is true. Unlike the other button
            // methods, it writes no log entry.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
                    motionCtrlCmd.NCmdUID = GenerateNCmdUID();

                    // The exit axis is set only if the last real-time entry was neither
                    // AxisFireUp, AxisFireDown nor AxisCameraUp.
                    if (statusUp)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisCameraExit;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPush;
                    }

                    motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
                    ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());

        }
        /// <summary>
        /// C轴旋转
        /// </summary>
        public void MainSlewing(int _det,bool _ispress)
        {
            // Positive C-axis rotation on AxisGantry, gated on statusUp: +5 at the slow speed 6
            // for a click, CtrlContinuum while pressed. _det is not read.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusUp)
            {
                if (_ispress == false)
                {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 6;
                }
                else
                {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// C轴旋转STOP
        /// </summary>
        public void StopMainSlewing()
        {
            // Sends CtrlStop on AxisGantry, the same content as the other gantry stop methods.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// C轴反方向旋转
        /// </summary>
        public void OutMainSlewing(int _det,bool _ispress)
        {
            // Negative gantry rotation with no flag check, unlike MainSlewing: -5 at speed 6 for a
            // click, CtrlPointMove while pressed. _det is not read.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (_ispress == false)
            {
                    motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                    motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                    motionCtrlContent.FPostion = -5;//原来是-50   机械堵塞时设置成-5
                    motionCtrlContent.FSpeed = 6;
            }
            else
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());

            // This method and StopOutMainSlewing log under the NovelSystemBus category with a
            // fixed class name. The other methods log under NovelMedicalStation with the runtime
            // type name, so their entries are found under a different category.
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelSystemBus", "NovelPPMManualControlBoxModule", "结构体：{0}.", motionCtrlCmd);
        }
        /// <summary>
        /// C轴反方向旋转STOP
        /// </summary>
        public void StopOutMainSlewing()
        {
            // Sends CtrlStop on AxisGantry. The content matches StopMainSlewing and StopCwPush.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisGantry;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelSystemBus", "NovelPPMManualControlBoxModule", "结构体：{0}.", motionCtrlCmd);
        }
        /// <summary>
        /// 球管摇头
        /// </summary>
        public void SpectMainSlewing(int _det,bool _ispress)
        {
            // Moves the A1/A2 rotation axes, gated on statusUp: +5 at speed 6 for a click,
            // CtrlContinuum while pressed. For _det 3, the order is A2 then A1.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusUp)
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 6;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 6;
                    }
                    else if (_det == 3)
                    {

                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = 5;
                        motionCtrlContent.FSpeed = 6;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = 5;
                        motionCtrlContents.FSpeed = 6;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    // Unlike the click branch above, this branch has no early return for a _det
                    // outside 1 to 3.
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlContinuum;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 球管摇头STOP
        /// </summary>
        public void StopSpectMainSlewing(int _det)
        {
            // Stops A1, A2 or both by _det, with no flag check. For _det 3, the order is A2 then
            // A1.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (_det == 1)
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                // Only the _det 1 stop also carries position 5 and speed 6. The _det 2 and 3 stops
                // leave them at their defaults.
                motionCtrlContent.FPostion = 5;
                motionCtrlContent.FSpeed = 6;
            }
            else if (_det == 2)
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA2;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            }
            else if (_det == 3)
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabA2;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        /// <summary>
        /// 球管摇头反方向
        /// </summary>
        public void OutSpectMainSlewing(int _det,bool _ispress)
        {
            // Negative counterpart of SpectMainSlewing: -5 at speed 6 for a click, CtrlPointMove
            // while pressed, gated on statusUp, with the same _det mapping to A1, A2 or both.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (statusUp)
            {
                if (_ispress == false)
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 6;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 6;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContent.FPostion = -5;
                        motionCtrlContent.FSpeed = 6;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlAbsolute;
                        motionCtrlContents.FPostion = -5;
                        motionCtrlContents.FSpeed = 6;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
                else
                {
                    if (_det == 1)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                    }
                    else if (_det == 2)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                    }
                    else if (_det == 3)
                    {
                        motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                        motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabA2;
                        motionCtrlContent.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlContents.CtrlType = MotionCtrlType.CtrlPointMove;
                        motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
                    }
                    else { return; }
                }
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "参数", motionCtrlCmd);
        }
        /// <summary>
        /// 球管摇头反方向STOP
        /// </summary>
        public void StopOutSpectMainSlewing(int _det)
        {
            // The content is the same as StopSpectMainSlewing's except that it sets no position or
            // speed for _det 1.
            MotionCtrlCmd motionCtrlCmd = new MotionCtrlCmd();
            MotionCtrlContent motionCtrlContent = new MotionCtrlContent();
            MotionCtrlContent motionCtrlContents = new MotionCtrlContent();
            motionCtrlCmd.NCmdUID = GenerateNCmdUID();
            if (_det == 1)
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            }
            else if (_det == 2)
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA2;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
            }
            else if (_det == 3)
            {
                motionCtrlContent.ECtrlAxis = MotionAxis.AxisTabA1;
                motionCtrlContents.ECtrlAxis = MotionAxis.AxisTabA2;
                motionCtrlContent.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlContents.CtrlType = MotionCtrlType.CtrlStop;
                motionCtrlCmd.MotionCtrlList.Add(motionCtrlContents);
            }
            motionCtrlCmd.MotionCtrlList.Add(motionCtrlContent);
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_MotionCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, motionCtrlCmd.ToByteArray());
            NovelLog.WriteLog(Log4NetLevel.Info, "NovelMedicalStation", this.GetType().Name, "停止参数", motionCtrlCmd);
        }
        #endregion

        #region 开始  停止 到位

        /// <summary>
        /// Sends an acquisition control rather than a motion command, on ACQServer_AcqCtrl_Command.
        /// </summary>
        public void Positioning()
        {
            AcquisitionCtrl acquisitionCtrl = new AcquisitionCtrl();
            
            if (statusAll)
            {
                acquisitionCtrl.CtrlType = AcqCtrlType.Resetterminalpos;
            }
            // The UID and the broadcast happen whether or not statusAll is true. Before the first
            // real-time event, CtrlType keeps its default value.
            acquisitionCtrl.NCmdUID = GenerateNCmdUID();
            ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_AcqCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, acquisitionCtrl.ToByteArray());
        }


        /// <summary>
        /// 手控盒数据到界面
        /// </summary>
        /// <param name="_Positionvalue">输入值</param>
        /// <param name="_Speedvalue">需要输入的速度</param>
        /// <param name="_valuetype">输入值类别</param>
        private void ChangePosition(string _Positionvalue, string _Speedvalue, string _valuetype) 
            {
                // Called from the bus thread once per matching axis entry. Invoke blocks until the
                // UI thread has updated the rows, so a message with many axes makes that many
                // round trips.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    foreach (PositionLine item in PPMManualControlViewModel.Instance.TableInfoItems)
                    {
                        // Matching is exact on the tag string. Every row with that tag is updated,
                        // and a tag with no row changes nothing.
                        if (item.PositionType == _valuetype)
                        {
                            item.StionPostion = _Positionvalue;
                            item.StionSpeed = _Speedvalue;
                        }
                    }
                }));

            }
        #endregion

        #region 按钮显示
        /// <summary>
        /// step selects real-time (1), planned (2) or cumulative (3) dose. Nothing is sent until
        /// statusAll is true, and any other step sends the default CtrlType.
        /// </summary>
        public void Probe(int step)
        {
            // The step branches only choose CtrlType. The final check decides whether anything is
            // broadcast.
            AcquisitionCtrl acquisitionCtrl = new AcquisitionCtrl();
            if (step == 1)
            {
                if (statusAll)
                {
                    acquisitionCtrl.CtrlType = AcqCtrlType.Doserealtime;
                }
            }
            else if (step == 2)
            {
                if (statusAll)
                {
                    acquisitionCtrl.CtrlType = AcqCtrlType.Doseplaned;
                }
            }
            else if (step == 3)
            {
                if (statusAll)
                {
                    acquisitionCtrl.CtrlType = AcqCtrlType.DoseCumulative;
                }
            }
            // The UID is generated only when the command is actually sent.
            if (statusAll)
            {
                acquisitionCtrl.NCmdUID = GenerateNCmdUID();
                ((NovelBusNode)BusNode).BroadcastMessage("ACQServer_AcqCtrl_Command", ((NovelBusNode)BusNode).BusNodeName, acquisitionCtrl.ToByteArray());
            }
        }
        #endregion


        #region 转到正常




        /// <summary>
        /// Answers the panel-opening command. When the panel was opened by
        /// ACQ_PPMChangeMotionControl_Command, it sends the stored acquisition state on
        /// ACQ_PPMImageCollectControl_Command. Otherwise, it sends an empty
        /// ACQ_PPMMotionControl_Command.
        /// </summary>
        public void BtnTurnToMotion()
        {

            // An empty payload is used for the non-motion branch, which carries no data.
            byte[] buffSend = new byte[0];

            PPMTurntoPanelInfo acqState = new PPMTurntoPanelInfo();
            // Convert.ToInt32 throws OverflowException when the stored state exceeds int.MaxValue.
            // That happens before anything is broadcast.
            acqState.NCurrState = Convert.ToInt32(_state);
            acqState.NCmdUID =GenerateNCmdUID();
            acqState.TurntoMsg = "成功";

            // acqState is built on both paths but only serialized when _IsMotion is true.
            if (_IsMotion)
            {
                ((NovelBusNode)BusNode).BroadcastMessage("ACQ_PPMImageCollectControl_Command", ((NovelBusNode)BusNode).BusNodeName, acqState.ToByteArray());
            }
            else { 
                ((NovelBusNode)BusNode).BroadcastMessage("ACQ_PPMMotionControl_Command", ((NovelBusNode)BusNode).BusNodeName, buffSend);
            }
        }




        #endregion
        #endregion

    }
}
