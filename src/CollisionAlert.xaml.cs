/*
 * Desktop pop-up that shows a collision message and the closest CPA/TCPA text, and silences the
 * alarm sound when it is dismissed.
 */
using System.Windows;
using System.ComponentModel;

using WELNEVEL.NAVIS.Commons;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    /// <summary>
    /// Interaction logic for CollisionAlert.xaml
    /// </summary>
    public partial class CollisionAlert : DesktopAlert.DesktopAlertBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered as dependency properties, so XAML bindings update whenever Message or
        /// MinCpaTcpa is assigned.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(
            "Message", typeof(string), typeof(CollisionAlert), new FrameworkPropertyMetadata());

        public static readonly DependencyProperty MinCpaTcpaProperty = DependencyProperty.Register(
            "MinCpaTcpa", typeof(string), typeof(CollisionAlert), new FrameworkPropertyMetadata());

        public event PropertyChangedEventHandler PropertyChanged;

        public CollisionAlert()
        {
            InitializeComponent();

            // Binding the view to itself lets the XAML refer to Message and MinCpaTcpa by name,
            // with no separate view model.
            this.DataContext = this;
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public string MinCpaTcpa
        {
            get { return (string)GetValue(MinCpaTcpaProperty); }
            set { SetValue(MinCpaTcpaProperty, value); }
        }

        /// <summary>
        /// Besides fading the alert, this stops playback through the shared SoundFilePlayer
        /// instance.
        /// </summary>
        public void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.FadeOut();
            SoundFilePlayer.Instance.Stop();
        }
    }
}
