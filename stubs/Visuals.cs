// Stand-in for the maker's visual libraries, which no registry serves: the view-model base, the
// button model and colours, the log item and the dispatcher helper that the progress dialog uses.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace belmeTix.Common.Visuals
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public static class AppColors
    {
        public const string ButtonFace = "#FFDDDDDD";
        public const string ButtonFont = "#FF000000";
    }

    public enum ButtonBehavior
    {
        Toggle
    }

    public class ButtonModel : ViewModelBase
    {
        private bool _isDisabled;

        public string ActionId { get; set; }
        public string Label { get; set; }
        public ButtonBehavior ButtonBehavior { get; set; }
        public string BackgroundColor { get; set; }
        public string TextColor { get; set; }
        public Visibility Visibility { get; set; }

        public bool IsDisabled
        {
            get { return _isDisabled; }
            set
            {
                _isDisabled = value;
                RaisePropertyChanged("IsDisabled");
            }
        }
    }
}

namespace belmeTix.Common.NonVisual.Models
{
    public class LogItem
    {
        public string Message { get; set; }
    }
}

namespace belmeTix.Common.Wpf.Visuals.Util
{
    public static class AppDispatcher
    {
        /// <summary>
        /// Queues the action on the application's dispatcher, or this thread's when there is no
        /// application.
        /// </summary>
        public static void BeginInvoke(Action action)
        {
            (Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher).BeginInvoke(action);
        }
    }
}
