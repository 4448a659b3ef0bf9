/*
 * Backs a manual control panel. It holds the probe and probe-step selections, the labels shown for
 * them, and a table of axis rows, and it forwards each button action to
 * NovelPPMManualControlBoxModule.Instance. Two counters cycle through 1 to 3: Detx picks the probe
 * and ProbeStep picks the next probe action, and each change copies the matching label into
 * SpectCont or SpectContent for the view. Hold-to-move buttons come as press and Stop pairs that
 * the view calls directly, while the remaining actions are exposed as commands. The constructor
 * publishes itself through Instance as its last step, after all lists and labels are set.
 */
using Google.Protobuf;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace NovelPPMManualControlBox.ViewModel
{
    /// <summary>
    /// One row of the axis table: a display label, a key in PositionType, and position and speed
    /// held as text. Each setter raises change notification under the property's exact name, so
    /// renaming a property without its string leaves bound cells stale.
    /// </summary>
    public class PositionLine:ViewModuleBase
    {
        private string _StionPostion;
        public string StionPostion
        {
            get { return _StionPostion; }
            set
            {
                _StionPostion = value;
                RaisePropertyChanged("StionPostion");
            }
        }
        private string _StionSpeed;
        public string StionSpeed
        {
            get { return _StionSpeed; }
            set
            {
                _StionSpeed = value;
                RaisePropertyChanged("StionSpeed");
            }
        }
        private string _PositionNum;
        public string PositionNum
        {
            get { return _PositionNum; }
            set
            {
                _PositionNum = value;
                RaisePropertyChanged("PositionNum");
            }
        }
        private string _PositionType;
        public string PositionType
        {
            get { return _PositionType; }
            set
            {
                _PositionType = value;
                RaisePropertyChanged("PositionType");
            }
        }
    }
    public class PPMManualControlViewModel : ViewModuleBase
    {
        /// <summary>
        /// Label of the probe chosen by Detx, set only from the Probes list, in the constructor and
        /// in ProbeSelect.
        /// </summary>
        private string _spectcont;
        public string SpectCont
        {
            get { return _spectcont; }
            set
            {
                _spectcont = value;
                RaisePropertyChanged("SpectCont");
            }
        }
        /// <summary>
        /// Label of the action the next Probe call will send, taken from probeStarts by ProbeStep.
        /// </summary>
        private string _spectcontent;
        public string SpectContent
        {
            get { return _spectcontent; }
            set
            {
                _spectcontent = value;
                RaisePropertyChanged("SpectContent");
            }
        }
        /// <summary>
        /// Set at the end of the constructor, so it stays null until one view model has been built,
        /// and a later construction replaces it.
        /// </summary>
        private static PPMManualControlViewModel _viewmodel;
        public static PPMManualControlViewModel Instance { get { return _viewmodel; } }
        /// <summary>
        /// The setter notifies only when the whole collection is replaced; adding or removing rows
        /// is reported by ObservableCollection itself, and editing a row is reported by
        /// PositionLine.
        /// </summary>
        private ObservableCollection<PositionLine> _source;
        public ObservableCollection<PositionLine> TableInfoItems
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                RaisePropertyChanged("TableInfoItems");
            }
        }
        /// <summary>
        /// Lookup rows for the probe label: TypeId is matched against Detx and TypeContent becomes
        /// SpectCont. TypeName is not read in this class.
        /// </summary>
        class ProbeType
        {
            public int TypeId { get; set; }

            public string TypeContent { get; set; }

            public string TypeName { get; set; }
        }
        /// <summary>
        /// Same shape as ProbeType, matched against ProbeStep to pick SpectContent; TypeName is not
        /// read here either.
        /// </summary>
        class ProbeStart
        {
            public int TypeId { get; set; }

            public string TypeContent { get; set; }

            public string TypeName { get; set; }
        }
        
        private bool ClickPress = false;
        private List<ProbeType> Probes = null;
        private List<ProbeStart> probeStarts = null;
        /// <summary>
        /// Selected probe, kept in 1 to 3 by ProbeSelect. It is public, so outside code may set any
        /// value, and the label is not refreshed until ProbeSelect runs.
        /// </summary>
        public int Detx = 1;
        /// <summary>
        /// Probe of the last press; the probe stops send it, so a switch before release stops the
        /// probe that was started.
        /// </summary>
        private int _pressdetx = 1;
        /// <summary>
        /// Step the next Probe call sends, 1 to 3; like Detx it is public, and changing it from
        /// outside leaves SpectContent unchanged.
        /// </summary>
        public int ProbeStep = 1;
        public PPMManualControlViewModel()
        {
            // TypeId values 1 to 3 must stay unique and cover the range Detx cycles through, or
            // ProbeSelect finds no label for a value.
            Probes = new List<ProbeType>
            {
                new ProbeType
                {
                    TypeContent = "探头1",
                    TypeId = 1,
                    TypeName = "ProbeOne"
                },
                new ProbeType
                {
                    TypeContent = "探头2",
                    TypeId = 2,
                    TypeName = "ProbeTwo"
                },
                new ProbeType
                {
                    TypeContent = "探头1,2",
                    TypeId = 3,
                    TypeName = "ProbeThree"
                },
            };
            // Ids 1 to 3 match the ProbeStep cycle in Probe; the shown label is always
            // TypeContent, never TypeName.
            probeStarts = new List<ProbeStart>
            {
                new ProbeStart
                {
                    TypeContent = "开始",
                    TypeId = 1,
                    TypeName = "ProbeStart"
                },
                new ProbeStart
                {
                    TypeContent = "暂停",
                    TypeId = 2,
                    TypeName = "RESUME"
                },
                new ProbeStart
                {
                    TypeContent = "恢复",
                    TypeId = 3,
                    TypeName = "PAUSE"
                },
            };
            // Eleven rows, each starting at position and speed "0"; PositionNum is the text shown
            // and PositionType holds a distinct key per row.
            TableInfoItems = new ObservableCollection<PositionLine>()
            {
                new PositionLine
                {
                    PositionNum="X1轴(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinX1"
                },
                new PositionLine
                {
                    PositionNum="X2轴(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinX2"
                },
                new PositionLine
                {
                    PositionNum="Y1轴(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinY1"
                },
                new PositionLine
                {
                    PositionNum="Y2轴(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinY2"
                },
                new PositionLine
                {
                    PositionNum="A1轴(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinA1"
                },
                new PositionLine
                {
                    PositionNum="A2轴(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinA2"
                },
                new PositionLine
                {
                    PositionNum="TabUp(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinTabUpper"
                },
                new PositionLine
                {
                    PositionNum="TabUd(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinTabUnder"
                },
                new PositionLine
                {
                    PositionNum="SinGantry(°)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinGantry"
                },
                new PositionLine
                {
                    PositionNum="TabSpt(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinTabSpt"
                },
                new PositionLine
                {
                    PositionNum="TabSptAst(mm)",
                    StionPostion = "0",
                    StionSpeed = "0",
                    PositionType = "SinTabSptAst"
                },
            };
            // Sets the initial labels so they match Detx = 1 and ProbeStep = 1; if either start
            // value changes, these ids must change with it.
            foreach (var item in Probes)
            {
                if (item.TypeId == 1)
                {
                    SpectCont = item.TypeContent;
                }
            }
            foreach (var item in probeStarts)
            {
                if (item.TypeId == 1)
                {
                    SpectContent = item.TypeContent;
                }
            }
            // Publishing last means Instance is only set once the lists and labels above are in
            // place.
            _viewmodel = this;
        }

        private int i = 0;
        private ICommand _ProbeSelectCommand;
        /// <summary>
        /// Each command is built on first read and cached, so the binding and later reads share one
        /// instance. These use the one-argument RelayCommand, so they are always enabled and ignore
        /// the command parameter.
        /// </summary>
        public ICommand ProbeSelectCommand
        {
            get
            {
                if (_ProbeSelectCommand == null)
                    _ProbeSelectCommand = new RelayCommand(call => ProbeSelect());

                return _ProbeSelectCommand;
            }
        }
        private ICommand _ProbeCommand;
        public ICommand ProbeCommand
        {
            get
            {
                if (_ProbeCommand == null)
                    _ProbeCommand = new RelayCommand(call => Probe());
                return _ProbeCommand;
            }
        }
        private ICommand _PositioningCommand;
        public ICommand PositioningCommand
        {
            get
            {
                if (_PositioningCommand == null)
                    _PositioningCommand = new RelayCommand(call => Positioning());

                return _PositioningCommand;
            }
        }
        private ICommand _UninstallCommand;
        public ICommand UninstallCommand
        {
            get
            {
                if (_UninstallCommand == null)
                    _UninstallCommand = new RelayCommand(call => Uninstall());

                return _UninstallCommand;
            }
        }
        private ICommand _BtnTurnToMotionCommand;
        public ICommand BtnTurnToMotionCommand
        {
            get
            {
                if (_BtnTurnToMotionCommand == null)
                    _BtnTurnToMotionCommand = new RelayCommand(call => BtnTurnToMotion());

                return _BtnTurnToMotionCommand;
            }
        }
        /// <summary>
        /// Press-and-release pairs: the bound view calls the plain method on press and the matching
        /// Stop method on release. Each press carries the probe selected at that moment, and its
        /// stop the same probe.
        /// </summary>
        public void BtnProbeApproaUp(bool ClickPress)
        {
            // The ClickPress parameter hides the private field of the same name, so these methods
            // pass the caller's value on and never change the field.
            _pressdetx = Detx;
            NovelPPMManualControlBoxModule.Instance.BtnProbeApproaUp(Detx,ClickPress);
        }
        public void StopBtnProbeApproaUp()
        {
            NovelPPMManualControlBoxModule.Instance.StopBtnProbeApproaUp(_pressdetx);
        }
        public void ProbeApproaDown(bool ClickPress)
        {
            _pressdetx = Detx;
            NovelPPMManualControlBoxModule.Instance.ProbeApproaDown(Detx,ClickPress);
        }
        public void StopProbeApproaDown()
        {
            NovelPPMManualControlBoxModule.Instance.StopProbeApproaDown(_pressdetx);
        }
        public void BtnProbeApproaChing(bool ClickPress)
        {
            _pressdetx = Detx;
            NovelPPMManualControlBoxModule.Instance.ProbeApproaChing(Detx,ClickPress);
        }
        public void StopBtnProbeApproaChing()
        {
            NovelPPMManualControlBoxModule.Instance.StopProbeApproaChing(_pressdetx);
        }
        public void ProbeApproaLeve(bool ClickPress)
        {
            _pressdetx = Detx;
            NovelPPMManualControlBoxModule.Instance.ProbeApproaLeve(Detx,ClickPress);
        }
        public void StopProbeApproaLeve()
        {
            NovelPPMManualControlBoxModule.Instance.StopProbeApproaLeve(_pressdetx);
        }
        /// <summary>
        /// Advances Detx through 1, 2, 3 and back to 1, then shows the matching label. Example:
        /// Detx 3 becomes 4, wraps to 1, and SpectCont takes the label of TypeId 1. A value below 0
        /// set from outside only counts up, leaving the label unchanged until it reaches 1.
        /// </summary>
        private void ProbeSelect()
        {
            Detx++;
            if (Detx>=4)
            {
                Detx = 1;
            }
            foreach (var item in Probes)
            {
                if (Detx==item.TypeId)
                {
                    SpectCont = item.TypeContent;
                }
            }
        }
        public void TableGo(bool ClickPress)
        {
            // Table moves send the current Detx, but their stops take no probe, so _pressdetx is
            // not recorded here.
            NovelPPMManualControlBoxModule.Instance.TableGo(Detx, ClickPress);
        }
        public void StopTableGo()
        {
            NovelPPMManualControlBoxModule.Instance.StopTableGo();
        }
        public void TableDown(bool ClickPress)
        {
            NovelPPMManualControlBoxModule.Instance.TableDown(Detx, ClickPress);
        }
        public void StopTableDown()
        {
            NovelPPMManualControlBoxModule.Instance.StopTableDown();
        }
        public void CwPush(bool ClickPress)
        {
            // The push actions send no probe at all, only the press flag.
            NovelPPMManualControlBoxModule.Instance.CwPush(ClickPress);
        }
        public void CcwPush(bool ClickPress)
        {
            NovelPPMManualControlBoxModule.Instance.CcwPush(ClickPress);
        }
        public void StopCwPush()
        {
            NovelPPMManualControlBoxModule.Instance.StopCwPush();
        }
        public void TableUP(bool ClickPress)
        {
            NovelPPMManualControlBoxModule.Instance.TableUP(Detx,ClickPress);
        }
        public void StopTableUP()
        {
            NovelPPMManualControlBoxModule.Instance.StopTableUP();
        }
        public void TableLow(bool ClickPress)
        {
            NovelPPMManualControlBoxModule.Instance.TableLow(Detx,ClickPress);
        }
        public void StopTableLow()
        {
            NovelPPMManualControlBoxModule.Instance.StopTableLow();
        }
        public void MainSlewing(bool ClickPress)
        {
            // Plain and out slewing send Detx on press but, like the table moves, stop without a
            // probe; only the Spect variants below record _pressdetx.
            NovelPPMManualControlBoxModule.Instance.MainSlewing(Detx,ClickPress);
        }
        public void StopMainSlewing()
        {
            NovelPPMManualControlBoxModule.Instance.StopMainSlewing();
        }
        public void OutMainSlewing(bool ClickPress)
        {
            NovelPPMManualControlBoxModule.Instance.OutMainSlewing(Detx, ClickPress);
        }
        public void StopOutMainSlewing()
        {
            NovelPPMManualControlBoxModule.Instance.StopOutMainSlewing();
        }
        public void SpectMainSlewing(bool ClickPress)
        {
            _pressdetx = Detx;
            NovelPPMManualControlBoxModule.Instance.SpectMainSlewing(Detx, ClickPress);
        }
        /// <summary>
        /// These stop calls carry the probe of the press, so switching the probe between press and
        /// release still stops the probe that was started.
        /// </summary>
        public void StopSpectMainSlewing()
        {
            NovelPPMManualControlBoxModule.Instance.StopSpectMainSlewing(_pressdetx);
        }
        public void OutSpectMainSlewing(bool ClickPress)
        {
            _pressdetx = Detx;
            NovelPPMManualControlBoxModule.Instance.OutSpectMainSlewing(Detx, ClickPress);
        }
        public void StopOutSpectMainSlewing()
        {
            NovelPPMManualControlBoxModule.Instance.StopOutSpectMainSlewing(_pressdetx);
        }
        /// <summary>
        /// Positioning, Uninstall and BtnTurnToMotion take no arguments and are reached only
        /// through their commands, since the methods are private.
        /// </summary>
        private void Positioning()
        {
            NovelPPMManualControlBoxModule.Instance.Positioning();
        }
        private void Uninstall()
        {
            NovelPPMManualControlBoxModule.Instance.Uninstall();
        }
        public void Probe()
        {
            // The three branches send the same call. Only values 1 to 3 are sent, and a ProbeStep
            // set outside that range from outside this class is sent nothing until it is wrapped.
            if (ProbeStep == 1)
            {
                NovelPPMManualControlBoxModule.Instance.Probe(ProbeStep);
            }
            if (ProbeStep == 2)
            {
                NovelPPMManualControlBoxModule.Instance.Probe(ProbeStep);
            }
            if (ProbeStep == 3)
            {
                NovelPPMManualControlBoxModule.Instance.Probe(ProbeStep);
            }
            // The step advances after the send, so SpectContent names the action the next press
            // will send. Example: at step 3 the call sends 3, ProbeStep goes to 4 and wraps to 1,
            // and the label becomes the content of TypeId 1.
            ProbeStep++;
            if (ProbeStep >= 4)
            {
                ProbeStep = 1;
            }
            foreach (var item in probeStarts)
            {
                if (ProbeStep == item.TypeId)
                {
                    SpectContent = item.TypeContent;
                }
            }
        }
        private void BtnTurnToMotion()
        {
            NovelPPMManualControlBoxModule.Instance.BtnTurnToMotion();
        }
    }
}
