// Stand-in for the DesktopAlert library, which no registry serves: a window that shows itself at
// the lower right of the screen, fades in, and fades out after a delay when that is enabled.
using System;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace DesktopAlert
{
    public class DesktopAlertBase : Window
    {
        private static readonly TimeSpan FadeoutDelay = TimeSpan.FromSeconds(5);

        private DispatcherTimer _delayTimer;

        public DesktopAlertBase()
        {
            WindowStyle = WindowStyle.ToolWindow;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
            Topmost = true;
            IsFadeoutDelayEnabled = true;
        }

        public bool IsFadeoutDelayEnabled { get; set; }

        public void BeginAlert()
        {
            Opacity = 0;
            Show();
            Rect area = SystemParameters.WorkArea;
            Left = area.Right - ActualWidth;
            Top = area.Bottom - ActualHeight;
            BeginAnimation(OpacityProperty, new DoubleAnimation(1, TimeSpan.FromMilliseconds(500)));

            RemoveDelayTimer();
            if (IsFadeoutDelayEnabled)
            {
                _delayTimer = new DispatcherTimer { Interval = FadeoutDelay };
                _delayTimer.Tick += (s, e) => FadeOut();
                _delayTimer.Start();
            }
        }

        public void EndAlert()
        {
            RemoveDelayTimer();
            BeginAnimation(OpacityProperty, null);
            Hide();
        }

        public void FadeOut()
        {
            RemoveDelayTimer();
            var fade = new DoubleAnimation(0, TimeSpan.FromMilliseconds(500));
            fade.Completed += (s, e) => EndAlert();
            BeginAnimation(OpacityProperty, fade);
        }

        public void RemoveDelayTimer()
        {
            if (_delayTimer != null)
            {
                _delayTimer.Stop();
                _delayTimer = null;
            }
        }
    }
}
