using System.Windows;
using belmeTix.Common.Visuals;
using belmeTix.Common.Visuals.Util;

namespace belmeTix.AppCommon.Progress
{
    /// <summary>
    /// The progress dialog. Its DataContext is the ShowProgress that opens it; each button
    /// publishes ButtonPressEvent with its ButtonModel.
    /// </summary>
    public partial class ProgressView : Window
    {
        public ProgressView()
        {
            InitializeComponent();
        }

        private void OnButtonClick(object sender, RoutedEventArgs e)
        {
            ButtonPressEvent.Publish((ButtonModel)((FrameworkElement)sender).DataContext);
        }
    }
}
