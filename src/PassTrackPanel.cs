/*
 * Builds a small ribbon group holding a text box for the minutes of pass track to keep and a toggle
 * button that shows the pass tracks. Both controls are exposed through properties with private
 * setters; AisPlugin binds them to the AIS window. Tooltips are bound to translated strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class PassTrackPanel : RibbonControlGroup
	{
		public RibbonToggleButton ActivateBtn { get; private set; }

		public TextBox TextBox { get; private set; }

		public PassTrackPanel()
		{
			Margin = new Thickness(0, 4, 4, 0);

			TextBox = new TextBox()
				{
					Width = 40,
					HorizontalAlignment = HorizontalAlignment.Left,
					MaxWidth = 55,
				};
			TextBox.SetBinding(TextBox.ToolTipProperty,
			                   new System.Windows.Data.Binding("Value")
			                   {
			                   	Source = new TranslationData("t_track_history_in_minutes", typeof(TH))
			                   });
			// Only whole minutes can be typed.
			TextBox.PreviewTextInput += (sender, e) => e.Handled = !int.TryParse(e.Text, out int minutes);

			ActivateBtn = new RibbonToggleButton
				{
					SmallImageSource =
						new BitmapImage(new Uri("/AisPlugin;component/Icons/passtrack.png", UriKind.RelativeOrAbsolute)),
				};
			ActivateBtn.SetBinding(FrameworkElement.ToolTipProperty,
			                   new System.Windows.Data.Binding("Value")
			                   {
			                   	Source = new TranslationData("t_show_pass_track", typeof(TH))
			                   });
			Items.Add(TextBox);
			Items.Add(ActivateBtn);
		}
	}
}
