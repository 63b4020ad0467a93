/*
 * The distance filter's group of a text box and a toggle button, given to the pass track: the text
 * box takes the minutes of pass track to keep and the toggle shows the pass tracks. AisPlugin binds
 * both to the AIS window. Tooltips are bound to translated strings.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class PassTrackPanel : FilterPanel
	{
		public PassTrackPanel()
		{
			TextBox.SetBinding(FrameworkElement.ToolTipProperty,
			                   new System.Windows.Data.Binding("Value")
			                   {
			                   	Source = new TranslationData("t_track_history_in_minutes", typeof(TH))
			                   });

			ActivateBtn.SmallImageSource = new BitmapImage(new Uri("/AisPlugin;component/Icons/passtrack.png", UriKind.RelativeOrAbsolute));
			ActivateBtn.SetBinding(FrameworkElement.ToolTipProperty,
			                       new System.Windows.Data.Binding("Value")
			                       {
			                       	Source = new TranslationData("t_show_pass_track", typeof(TH))
			                       });
		}
	}
}
