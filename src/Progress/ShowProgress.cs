/*
 * Drives a modal WPF progress dialog. A factory builds the view model with its buttons and colors,
 * and fluent setters add the caption, message, failure flag and callback. Show then opens a
 * ProgressView bound to this instance. When a callback is set, Show runs it on a background task
 * while ShowDialog blocks the caller. Once the callback returns or throws, a continuation closes
 * the view and Show returns Success. Callback exceptions are caught, so they surface only as
 * Success false, the bad bar color and the exception message.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using belmeTix.Common.NonVisual.Models;
using belmeTix.Common.Wpf.Visuals.Util;
using log4net;
using belmeTix.Common.Visuals;
using belmeTix.Common.Visuals.Util;

namespace belmeTix.AppCommon.Progress
{
    public class ShowProgress : ViewModelBase, IShowProgress
    {
        public ObservableCollection<LogItem> LogItems { get; set; } = new ObservableCollection<LogItem>();

        private static readonly ILog _logger = LogManager.GetLogger(typeof(ShowProgress));
        /// <summary>
        /// Set only through SetCallBackMethodTo. Show starts the background task only when this is
        /// non-null. Otherwise the dialog stays open until a button press or a Close call ends it.
        /// </summary>
        private Action<ShowProgress> CallbackAction { get; set; }
        private string _windowCaption = "";

        private string _message = "";

        private bool _isIndeterminate = true;

        private double _valueOfProgressBar;

        private bool _success = true;

        /// <summary>
        /// Color strings bound by the view. _barColor is the one shown, and the Success setter
        /// swaps it between _barGoodColor and _barBadColor.
        /// </summary>
        private string _barColor = "#FF06B025";
        private string _barGoodColor = "#FF06B025";

        private string _barBadColor = "Red";

        private string _barHeadColor = "#FFAD1D28";

        private ActivePanel _activePanel;

        private CancellationToken _cancellationToken;

        private ProgressView _progressView;

        /// <summary>
        /// When true, the bar becomes determinate and is filled to 100 just before the dialog
        /// closes. It is set through the interface's PauseOnComplete method.
        /// </summary>
        public bool PauseOnComplete { get; set; }

        private Visibility _showAdditionalButtons;

        public string WindowCaption
        {
            get { return _windowCaption; }
            set
            {
                _windowCaption = value;
                RaisePropertyChanged("WindowCaption");
            }

        }

        public string Message
        {
            get { return _message; }

            set
            {
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        /// <summary>
        /// Full variant: the log view, progress and close buttons are all created, and
        /// ShowAdditionalButtons is Visible. This lets the ActivePanel setter safely touch
        /// LogviewButton and ProgressButton.
        /// </summary>
        public static IShowProgress Create()
        {
            return new ShowProgress()
            {
                LogviewButton = new ButtonModel
                {
                    ActionId = "show.logview",
                    Label = "Log View",
                    ButtonBehavior = ButtonBehavior.Toggle,
                    BackgroundColor = AppColors.ButtonFace,
                    TextColor = AppColors.ButtonFont
                },
                ProgressButton = new ButtonModel
                {
                    ActionId = "show.progress",
                    Label = "Progress",
                    ButtonBehavior = ButtonBehavior.Toggle,
                    BackgroundColor = AppColors.ButtonFace,
                    TextColor = AppColors.ButtonFont
                },
                CloseButton = new ButtonModel
                {
                    ActionId = "close.button",
                    Label = "X",
                    ButtonBehavior = ButtonBehavior.Toggle,
                    BackgroundColor = AppColors.ButtonFace,
                    TextColor = AppColors.ButtonFont
                },
                ShowAdditionalButtons = Visibility.Visible
            };
        }

        /// <summary>
        /// Bar-only variant with a hidden, disabled close button. LogviewButton and ProgressButton
        /// stay null, so ShowAdditionalButtons must stay Collapsed for the ActivePanel setter to
        /// skip them.
        /// </summary>
        public static IShowProgress CreateProgressBar()
        {
            return new ShowProgress()
            {
                BarColor = "#003C71",
                BarHeadColor = "#003C71",
                ShowAdditionalButtons = Visibility.Collapsed,
                CloseButton = new ButtonModel
                {
                    ActionId = "close.button",
                    Label = "X",
                    ButtonBehavior = ButtonBehavior.Toggle,
                    BackgroundColor = AppColors.ButtonFace,
                    TextColor = AppColors.ButtonFont,
                    Visibility = Visibility.Hidden,
                    IsDisabled = true,
                }
            };
        }


        /// <summary>
        /// Same as CreateProgressBar except that CloseButton is also left null.
        /// </summary>
        public static IShowProgress CreateProgressBarWithOutCloseButton()
        {
            return new ShowProgress()
            {
                BarColor = "#003C71",
                BarHeadColor = "#003C71",
                ShowAdditionalButtons = Visibility.Collapsed,
            };
        }

        /// <summary>
        /// These public fluent setters and their explicit IShowProgress twins below do the same
        /// thing. Callers holding the interface reach the explicit ones, so a change to one pair
        /// must be copied to the other.
        /// </summary>
        public IShowProgress WithWindowCaption(string windowCaption)
        {
            WindowCaption = windowCaption;
            return this;
        }

        public IShowProgress SetMessage(string message)
        {
            Message = message;
            return this;
        }

        /// <summary>
        /// Maps the action ids given in Create to a panel switch or to closing. Presses with any
        /// other id are ignored.
        /// </summary>
        private void HandleButtonPress(ButtonPressEventArgs e)
        {
            if (e.ButtonModel.ActionId == "show.logview")
            {
                ActivePanel = ActivePanel.LogItemView;
            }
            else if (e.ButtonModel.ActionId == "show.progress")
            {
                ActivePanel = ActivePanel.Progress;
            }
            else if (e.ButtonModel.ActionId == "close.button")
            {
                Close();
            }
        }

        IShowProgress IShowProgress.WithWindowCaption(string windowCaption)
        {
            WindowCaption = windowCaption;
            return this;
        }

        IShowProgress IShowProgress.SetMessage(string message)
        {
            Message = message;
            return this;
        }

        /// <summary>
        /// Implemented explicitly because the class already has a property named PauseOnComplete.
        /// </summary>
        IShowProgress IShowProgress.PauseOnComplete()
        {
            PauseOnComplete = true;
            return this;
        }

        bool IShowProgress.Show()
        {
            // The subscription and the bound view are set up before the callback task starts,
            // because the continuation may close the view as soon as the callback ends.
            ButtonPressEvent.Subscribe(this, HandleButtonPress);
            _progressView = new ProgressView();
            _progressView.DataContext = this;
            _progressView.Topmost = true;
            ActivePanel = ActivePanel.Progress;

            if (CallbackAction != null)
            {
                // A default token cannot be cancelled, so the task always runs the callback.
                _cancellationToken = new CancellationToken();
                // The callback runs on a thread-pool thread while ShowDialog below blocks this
                // one, and it receives this instance so it can update the message, the bar value
                // and Success.
                Task.Run(() =>
                {
                    CallTheCallBackWithTryCatch();
                }, _cancellationToken).ContinueWith(OnCallbackComplete);
            }

            _progressView.Topmost = true;
            // Blocks until the view is closed by OnCallbackComplete, the close button or a Close
            // call. It then reports Success, which stays true unless the callback threw or
            // something set it false.
            _progressView.ShowDialog();
            return Success;
        }

        /// <summary>
        /// Catching here keeps the task from faulting, so OnCallbackComplete runs the same way on
        /// failure. For example, a callback throwing with the message "Timeout" leaves Success
        /// false, BarColor "Red" and Message "Timeout".
        /// </summary>
        private void CallTheCallBackWithTryCatch()
        {
            try
            {
                CallbackAction(this);
            }
            catch (Exception e)
            {
                Success = false;
                Message = e.Message;
                _logger.Error(e);
            }
        }



        /// <summary>
        /// Runs as the continuation of the callback task, not on the UI thread, so both closing
        /// paths below route the view close through the dispatcher.
        /// </summary>
        private void OnCallbackComplete(Task task)
        {
            // PauseOnComplete only fills the bar; the dialog still closes below.
            if (PauseOnComplete)
            {
                IsIndeterminate = false;
                ValueOfProgressBar = 100;
            }

            // Bar-only variants close through CloseProgressBar, while the full variant calls Close
            // inside the dispatcher call.
            if (ShowAdditionalButtons == Visibility.Collapsed)
            {
                CloseProgressBar();
                return;
            }

            // The full variant closes through the dispatcher too, since only the UI thread may
            // close the view.
            AppDispatcher.BeginInvoke(() => Close());
        }

        /// <summary>
        /// Marks failure without an exception, and the Success setter also switches the bar to the
        /// bad color.
        /// </summary>
        IShowProgress IShowProgress.SetFailed()
        {
            Success = false;
            return this;
        }

        IShowProgress IShowProgress.SetCallBackMethodTo(Action<ShowProgress> callbackAction)
        {
            CallbackAction = callbackAction;
            return this;
        }

        /// <summary>
        /// Closes the view directly, so it must run on the UI thread, as it does inside the
        /// dispatcher call in OnCallbackComplete. Before Show has created the view, only the
        /// unsubscribe takes effect.
        /// </summary>
        public IShowProgress Close()
        {
            _progressView?.Close();
            PubSubHelper.UnSubscribeBySubscriber(this);
            return this;
        }

       

        /// <summary>
        /// Posts the view close to the UI thread but unsubscribes at once on the calling thread.
        /// This makes it callable from the callback's background thread.
        /// </summary>
        public IShowProgress CloseProgressBar()
        {
            AppDispatcher.BeginInvoke(() =>
            {
                _progressView?.Close();

            });

            PubSubHelper.UnSubscribeBySubscriber(this);
            return this;

        }

        public ButtonModel LogviewButton { get; set; }

        public ButtonModel ProgressButton { get; set; }

        public ButtonModel CloseButton
        {
            get;
            set;
        }



        /// <summary>
        /// Disables the button of the panel now shown, so that button acts as the selected tab:
        /// setting LogItemView leaves Progress enabled and Log View disabled. The early return is
        /// what lets bar-only variants, whose panel buttons are null, set this property in Show.
        /// </summary>
        public ActivePanel ActivePanel
        {
            get
            {
                return _activePanel;
            }
            set
            {
                _activePanel = value;
                RaisePropertyChanged("ActivePanel");
                if (ShowAdditionalButtons == Visibility.Collapsed) { return; }
                LogviewButton.IsDisabled = false;
                ProgressButton.IsDisabled = false;
                if (_activePanel == ActivePanel.LogItemView)
                {
                    LogviewButton.IsDisabled = true;
                }
                else if (_activePanel == ActivePanel.Progress)
                {
                    ProgressButton.IsDisabled = true;
                }
            }
        }

        public double ValueOfProgressBar
        {
            get
            {
                return _valueOfProgressBar;
            }

            set
            {
                _valueOfProgressBar = value;
                RaisePropertyChanged("ValueOfProgressBar");
            }
        }

        public bool IsIndeterminate
        {
            get
            {
                return _isIndeterminate;
            }

            set
            {
                _isIndeterminate = value;
                RaisePropertyChanged("IsIndeterminate");
            }
        }

        /// <summary>
        /// Setting true restores _barGoodColor, not a BarColor given by CreateProgressBar. Setting
        /// false selects "Red". Either way the bar color follows the last value written.
        /// </summary>
        public bool Success
        {
            get { return _success; }
            set
            {
                _success = value;
                RaisePropertyChanged("Success");
                if (_success)
                {
                    BarColor = _barGoodColor;
                }
                else
                {
                    BarColor = _barBadColor;
                }
            }
        }

        public string BarColor
        {
            get { return _barColor; }
            set
            {
                _barColor = value;
                RaisePropertyChanged("BarColor");
            }
        }

        public string BarHeadColor
        {
            get { return _barHeadColor; }
            set
            {
                _barHeadColor = value;
                RaisePropertyChanged("BarHeadColor");
            }
        }

        public Visibility ShowAdditionalButtons
        {
            get { return _showAdditionalButtons; }
            set
            {
                _showAdditionalButtons = value;
                RaisePropertyChanged("ShowAdditionalButtons");
            }
        }
    }
}
