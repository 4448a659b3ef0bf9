/*
 * Turns presses on fourteen motion buttons into either a single-step or a continuous command on
 * the manual-control view model, and writes a line for each action to the VertorText box. Every
 * button shares one mouse-down and one mouse-up handler. The down handler starts a worker thread
 * that waits up to 500 ms on an AutoResetEvent, which the up handler signals. A release inside
 * that window counts as a click and calls the button's view-model method with false. A button
 * still held after it gets the same call with true, and its release then sends a stop call chosen
 * by button name. IsButtonHeld, EntryTouch and the event are shared between the UI thread and the
 * worker, and lock(this) keeps the long-press start in order with the release's stop check.
 */
namespace NovelPPMManualControlBox.UI
{
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using NovelPPMManualControlBox.ViewModel;
    using System.Threading;
    /// <summary>
    /// PPM手动控制面板
    /// </summary>
    public partial class ManualControlBoxPanel : UserControl
    {
        /// <summary>
        /// 定义按钮名称
        /// </summary>
        private class CommandBtnType
        {
            /// <summary>
            /// 探头靠近
            /// </summary>
            public const string ProbeApproa = "ProbeApproa";
            /// <summary>
            /// 探头靠近跨步
            /// </summary>
            public const string ProbeApproaLeve = "ProbeApproaLeve";
            /// <summary>
            /// 探头复位上
            /// </summary>
            public const string ProbeApproaUP = "ProbeApproaUP";
            /// <summary>
            /// 探头复位下
            /// </summary>
            public const string ProbeApproaDown = "ProbeApproaDown";
            /// <summary>
            /// 主转台靠近
            /// </summary>
            public const string MainSlewing = "MainSlewing";
            /// <summary>
            /// 主转台反靠近
            /// </summary>
            public const string OutMainSlewing = "OutMainSlewing";
            /// <summary>
            /// 副转台靠近
            /// </summary>
            public const string SpectMainSlewing = "SpectMainSlewing";
            /// <summary>
            /// 副转台反靠近
            /// </summary>
            public const string OutSpectMainSlewing = "OutSpectMainSlewing";
            /// <summary>
            /// TableGo
            /// </summary>
            public const string TableGo = "TableGo";
            /// <summary>
            /// TableDown
            /// </summary>
            public const string TableDown = "TableDown";
            /// <summary>
            /// TableUper
            /// </summary>
            public const string TableUper = "TableUper";
            /// <summary>
            /// TableLow
            /// </summary>
            public const string TableLow = "TableLow";
            /// <summary>
            /// Ccw
            /// </summary>
            public const string Ccw = "Ccw";
            /// <summary>
            /// Cw
            /// </summary>
            public const string Cw = "Cw";
        }
        /// <summary>
        /// Created once in the constructor and also set as DataContext. The worker threads call its
        /// motion methods directly, and ReturnDet reads its Detx to label each log line.
        /// </summary>
        public NovelPPMManualControlBox.ViewModel.PPMManualControlViewModel pMManualControlViewModel = null;

        bool IsLeftMouseDown = false;//是否鼠标点击判断
        /// <summary>
        /// Only true while a continuous (long-press) motion has been started and its stop has not
        /// yet been sent. The release handler reads it inside lock(this) to decide whether a stop
        /// call is needed.
        /// </summary>
        bool EntryTouch = false;//判断是长按还是点击
        /// <summary>
        /// Holds the worker for the most recent press, so that the next press can find a worker
        /// that is still waiting or running and abort it.
        /// </summary>
        Thread th = null;//线程用于判断长按与鼠标放开
        /// <summary>
        /// Starts unsignaled. Set by the release handler, and consumed by the worker's WaitOne(500)
        /// to tell a click from a hold.
        /// </summary>
        AutoResetEvent ProbeApproaEvent = new AutoResetEvent(false);//鼠标点击事件

        /// <summary>
        /// True from mouse-down until mouse-up. The worker checks it after the 500 ms timeout to
        /// confirm that the button really is still pressed.
        /// </summary>
        bool IsButtonHeld = false;
        /// <summary>
        /// 初始化一个<see cref="ManualControlBoxPanel"/>类实例
        /// </summary>
        public ManualControlBoxPanel()
        {
            this.InitializeComponent();
            // The view model has to exist before Init wires the handlers, because every handler
            // calls into it.
            this.pMManualControlViewModel = new NovelPPMManualControlBox.ViewModel.PPMManualControlViewModel();
            // XAML bindings on this panel resolve against the view model instance that the worker
            // threads drive.
            this.DataContext = this.pMManualControlViewModel;
            this.Init();
           
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            //平面靠近 点击——确定靠近位置
            this.ProbeApproa.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            // The final true (handledEventsToo) is required. A WPF Button marks mouse-left-down as
            // handled for its own Click handling, so a plain handler here would never see the
            // press.
            this.ProbeApproa.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);
            //探头平面靠近 跨步探头
            this.ProbeApproaLeve.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.ProbeApproaLeve.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);
            //平面靠近 探头复位上
            this.ProbeApproaUP.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.ProbeApproaUP.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //平面靠近 探头复位下
            this.ProbeApproaDown.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.ProbeApproaDown.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //主转台靠近
            this.MainSlewing.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.MainSlewing.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //主转台反靠近
            this.OutMainSlewing.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.OutMainSlewing.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //副转台靠近
            this.SpectMainSlewing.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.SpectMainSlewing.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);
            //副转台反靠近
            this.OutSpectMainSlewing.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.OutSpectMainSlewing.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            // Every button gets the same down/up pair, and the handlers tell buttons apart only by
            // Button.Name matched against CommandBtnType. A new button needs a pair here, a
            // constant and a branch in each of the four name chains.
            this.TableGo.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.TableGo.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //平台下降
            this.TableDown.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.TableDown.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //平台上升
            this.TableUper.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.TableUper.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //TableLow
            this.TableLow.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.TableLow.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

            //Ccw
            this.Ccw.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.Ccw.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);
            //Cw
            this.Cw.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonDown), true);
            this.Cw.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(this.ProbeApproa_MouseLeftButtonUp), true);

        }

        /// <summary>
        /// Builds the probe label used in every log line from the view model's Detx. For example,
        /// Detx 1 gives 探头1 and Detx 2 gives 探头2.
        /// </summary>
        string ReturnDet()
        {
            string Result = "";
            if (pMManualControlViewModel.Detx == 1)
            {
                Result = "探头1";
            }
            else if (pMManualControlViewModel.Detx == 2)
            {
                Result = "探头2";
            }
            else
            {
                // Any other Detx value, such as 0 or 3, falls into the both-probes label.
                Result = "探头1、2";
            }
            return Result;
        }
        /// <summary>
        /// 平面靠近鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProbeApproa_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
            // Cast with as, so a sender that is not a Button would fail at the Name read below.
            // All registered senders in Init are Buttons.
            Button SendBtn = sender as Button;
            // Clears a signal that no worker consumed. After a long press, the worker has already
            // timed out when the release calls Set, so the event stays signaled. Without this
            // Reset, the next press's WaitOne would return at once and a hold would be logged and
            // sent as a click.
            this.ProbeApproaEvent.Reset();
            // Set before the worker starts, so the worker's timeout branch sees true unless a
            // release has arrived since.
            this.IsButtonHeld = true;
            this.IsLeftMouseDown = false;
            string Name = null;
            // Read here on the UI thread and captured by the worker lambda, so the thread only
            // compares a plain string.
            Name = SendBtn.Name;
            if (this.th != null)
            {
                // Only a worker that is still waiting (WaitSleepJoin) or running a view-model call
                // is aborted. This leaves the newest press as the only waiter on the shared event.
                if ((th.ThreadState == System.Threading.ThreadState.Running) || (th.ThreadState == System.Threading.ThreadState.WaitSleepJoin))
                    this.th.Abort();
            }
            this.th = new Thread(() =>
            {
                // Worked timing: press at 0 ms, release at 200 ms. The event is set, WaitOne
                // returns true at 200 ms, and this click branch runs. Press at 0 ms, release at
                // 1500 ms. WaitOne returns false at 500 ms and the else branch starts continuous
                // motion.
                if (this.ProbeApproaEvent.WaitOne(500))
                {
                    // Button.Content and the text box belong to the UI thread, so the log line is
                    // built there. A blocking Invoke is used on this path because this branch
                    // holds no lock that the release handler could be waiting on.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        this.VertorText.AppendText("点击了：" + SendBtn.Content.ToString() + "； 探头选择：" + ReturnDet() + "\r");
                    });
                    // A click never leaves EntryTouch true, so the release that ended this click
                    // sends no stop call.
                    this.EntryTouch = false;
                    // A name matching no constant sends no command in this branch. Only the log
                    // line is written.
                    if (Name == CommandBtnType.ProbeApproa)
                    {
                        // With false, each view-model method is asked for a single step rather
                        // than continuous motion.
                        pMManualControlViewModel.BtnProbeApproaChing(EntryTouch);
                    }
                    else if (Name == CommandBtnType.ProbeApproaLeve)
                    {
                        pMManualControlViewModel.ProbeApproaLeve(EntryTouch);
                    }
                    else if (Name == CommandBtnType.ProbeApproaUP)
                    {
                        pMManualControlViewModel.BtnProbeApproaUp(EntryTouch);
                    }
                    else if (Name == CommandBtnType.ProbeApproaDown)
                    {
                        pMManualControlViewModel.ProbeApproaDown(EntryTouch);
                    }
                    else if (Name == CommandBtnType.MainSlewing)
                    {
                        pMManualControlViewModel.MainSlewing(EntryTouch);
                    }
                    else if (Name == CommandBtnType.OutMainSlewing)
                    {
                        pMManualControlViewModel.OutMainSlewing(EntryTouch);
                    }
                    else if (Name == CommandBtnType.SpectMainSlewing)
                    {
                        pMManualControlViewModel.SpectMainSlewing(EntryTouch);
                    }
                    else if (Name == CommandBtnType.OutSpectMainSlewing)
                    {
                        pMManualControlViewModel.OutSpectMainSlewing(EntryTouch);
                    }
                    else if (Name == CommandBtnType.TableGo)
                    {
                        pMManualControlViewModel.TableGo(EntryTouch);
                    }
                    else if (Name == CommandBtnType.TableDown)
                    {
                        pMManualControlViewModel.TableDown(EntryTouch);
                    }
                    else if (Name == CommandBtnType.TableLow)
                    {
                        pMManualControlViewModel.TableLow(EntryTouch);
                    }
                    else if (Name == CommandBtnType.TableUper)
                    {
                        pMManualControlViewModel.TableUP(EntryTouch);
                    }
                    else if (Name == CommandBtnType.Cw)
                    {
                        pMManualControlViewModel.CwPush(EntryTouch);
                    }
                    else if (Name == CommandBtnType.Ccw)
                    {
                        pMManualControlViewModel.CcwPush(EntryTouch);
                    }
                }
                else
                {
                    // Shares the lock with the release handler, so the check of IsButtonHeld,
                    // the start of motion and the setting of EntryTouch happen as one step, and
                    // the release cannot test EntryTouch halfway through.
                    lock (this)//使用lock确保多线程下不会被同时访问
                    {
                        // Re-checked under the lock because the release may have cleared it
                        // between the timeout and taking the lock. That case goes to the click
                        // branch below.
                        if (this.IsButtonHeld)//点击了鼠标
                        {
                            // Set before the motion call and inside the lock. A release waiting on
                            // the lock will therefore see true and send the stop once this start
                            // has returned.
                            this.EntryTouch = true;
                            // The long-press line is queued before motion starts. InvokeAsync, not
                            // Invoke: a release handler waiting for this lock holds the UI thread.
                            Application.Current.Dispatcher.InvokeAsync(() =>
                            {
                                this.VertorText.AppendText("长按了：" + SendBtn.Content.ToString() + "；探头选择：" + ReturnDet() + "\r");
                            });
                            // Same name-to-method chain as the click branch, but every call gets
                            // true so the axis keeps moving until a stop call.
                            if (Name == CommandBtnType.ProbeApproa)
                            {
                                pMManualControlViewModel.BtnProbeApproaChing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.ProbeApproaLeve)
                            {
                                pMManualControlViewModel.ProbeApproaLeve(EntryTouch);
                            }
                            else if (Name == CommandBtnType.ProbeApproaUP)
                            {
                                pMManualControlViewModel.BtnProbeApproaUp(EntryTouch);
                            }
                            else if (Name == CommandBtnType.ProbeApproaDown)
                            {
                                pMManualControlViewModel.ProbeApproaDown(EntryTouch);
                            }
                            else if (Name == CommandBtnType.MainSlewing)
                            {
                                pMManualControlViewModel.MainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.OutMainSlewing)
                            {
                                pMManualControlViewModel.OutMainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.SpectMainSlewing)
                            {
                                pMManualControlViewModel.SpectMainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.OutSpectMainSlewing)
                            {
                                pMManualControlViewModel.OutSpectMainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableGo)
                            {
                                pMManualControlViewModel.TableGo(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableDown)
                            {
                                pMManualControlViewModel.TableDown(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableLow)
                            {
                                pMManualControlViewModel.TableLow(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableUper)
                            {
                                pMManualControlViewModel.TableUP(EntryTouch);
                            }
                            else if (Name == CommandBtnType.Cw)
                            {
                                pMManualControlViewModel.CwPush(EntryTouch);
                            }
                            else if (Name == CommandBtnType.Ccw)
                            {
                                pMManualControlViewModel.CcwPush(EntryTouch);
                            }
                            // Sets the click-tracking flag after the continuous start. The
                            // mouse-up handler also sets it to true.
                            this.IsLeftMouseDown = true;
                        }
                        else
                        {
                            // This branch runs when the wait timed out but IsButtonHeld was
                            // already cleared, that is, the release came in after the 500 ms had
                            // passed and before this lock was taken. It is treated as a click and
                            // sends a single step with false.
                            this.EntryTouch = false;
                            Application.Current.Dispatcher.InvokeAsync(() =>
                            {
                                this.VertorText.AppendText("点击了；" + SendBtn.Content.ToString() + "；探头靠近; 探头选择：" + ReturnDet() + "\r");
                            });
                            if (Name == CommandBtnType.ProbeApproa)
                            {
                                pMManualControlViewModel.BtnProbeApproaChing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.ProbeApproaLeve)
                            {
                                pMManualControlViewModel.ProbeApproaLeve(EntryTouch);
                            }
                            else if (Name == CommandBtnType.ProbeApproaUP)
                            {
                                pMManualControlViewModel.BtnProbeApproaUp(EntryTouch);
                            }
                            else if (Name == CommandBtnType.ProbeApproaDown)
                            {
                                pMManualControlViewModel.ProbeApproaDown(EntryTouch);
                            }
                            else if (Name == CommandBtnType.MainSlewing)
                            {
                                pMManualControlViewModel.MainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.OutMainSlewing)
                            {
                                pMManualControlViewModel.OutMainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.SpectMainSlewing)
                            {
                                pMManualControlViewModel.SpectMainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.OutSpectMainSlewing)
                            {
                                pMManualControlViewModel.OutSpectMainSlewing(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableGo)
                            {
                                pMManualControlViewModel.TableGo(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableDown)
                            {
                                pMManualControlViewModel.TableDown(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableLow)
                            {
                                pMManualControlViewModel.TableLow(EntryTouch);
                            }
                            else if (Name == CommandBtnType.TableUper)
                            {
                                pMManualControlViewModel.TableUP(EntryTouch);
                            }
                            else if (Name == CommandBtnType.Cw)
                            {
                                pMManualControlViewModel.CwPush(EntryTouch);
                            }
                            else if (Name == CommandBtnType.Ccw)
                            {
                                pMManualControlViewModel.CcwPush(EntryTouch);
                            }


                        }
                    }
                }

            });
            // Started last, after the handler has set IsButtonHeld, so the worker cannot observe
            // the state of an earlier press.
            this.th.Start();
        }

        /// <summary>
        /// 平面靠近 鼠标弹起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProbeApproa_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Taken from the released button, so the stop is chosen by the button under the
            // release. It is not taken from the worker's captured name.
            Button ReleasedBtn = sender as Button;
            // Set comes first. It wakes a worker still inside its 500 ms wait and makes it take
            // the click branch. After a timeout, the signal stays pending until the next press
            // resets it.
            this.ProbeApproaEvent.Set();
            // Cleared after Set and before the lock. A worker that times out and takes the lock
            // after this point treats the press as a click.
            this.IsButtonHeld = false;
            // Runs on the UI thread and may block while a worker holds the lock to start a long
            // press. That wait is what guarantees a started motion is seen here and stopped.
            lock (this)
            {
                // False after any click, so quick presses send no stop call. True only when the
                // worker's long-press branch ran before this lock was taken.
                if (this.EntryTouch)
                {
                    // Cleared first so a second release, or a later click, does not send another
                    // stop for motion that has already ended.
                    this.EntryTouch = false;
                    // Written directly because this handler already runs on the UI thread.
                    this.VertorText.AppendText("停止了:" + ReleasedBtn.Content.ToString() + " 探头选择:" + ReturnDet()+"\r");
                    // Stop calls take no argument. Each one is picked by the released button's
                    // Name, in the same order as the start chains.
                    if (CommandBtnType.ProbeApproa == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopBtnProbeApproaChing();
                    }
                    else if (CommandBtnType.ProbeApproaLeve == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopProbeApproaLeve();
                    }
                    else if (CommandBtnType.ProbeApproaUP == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopBtnProbeApproaUp();
                    }
                    else if (CommandBtnType.ProbeApproaDown == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopProbeApproaDown();
                    }
                    else if (CommandBtnType.MainSlewing == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopMainSlewing();
                    }
                    else if (CommandBtnType.OutMainSlewing == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopOutMainSlewing();
                    }
                    else if (CommandBtnType.SpectMainSlewing == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopSpectMainSlewing();
                    }
                    else if (CommandBtnType.OutSpectMainSlewing == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopOutSpectMainSlewing();
                    }
                    else if (CommandBtnType.TableGo == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopTableGo();
                    }
                    else if (CommandBtnType.TableDown == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopTableDown();
                    }
                    else if (CommandBtnType.TableLow == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopTableLow();
                    }
                    else if (CommandBtnType.TableUper == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopTableUP();
                    }
                    else if (CommandBtnType.Cw == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopCwPush();
                    }
                    else if (CommandBtnType.Ccw == ReleasedBtn.Name)
                    {
                        pMManualControlViewModel.StopCwPush();
                    }
                }
              
                // Left true after every release, whether or not a stop was sent.
                this.IsLeftMouseDown = true;
            }

        }

        /// <summary>
        /// Only hides the panel and sends no motion or stop command. Hidden keeps the panel's
        /// layout space, unlike Collapsed.
        /// </summary>
        private void BtnTurnToMotion_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
           
        }
    }
}
