/*
 * Builds a ribbon group with two icon toggle buttons: one for alert sounds and one for the alerts
 * window. Each button has a tooltip bound to a translated string. The group only creates and holds
 * the buttons. Other plugin code can use the public setters to read their state, hook their events
 * or replace them. Replacing a button after construction leaves the instance already added to
 * Items in place.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class AlertPanel : RibbonControlGroup
	{
		public RibbonToggleButton SoundToggle { get; set; }
		public RibbonToggleButton AlertToggle { get; set; }

		public AlertPanel()
		{
			Margin = new Thickness(0, 3, 0, 0);

			SoundToggle = new RibbonToggleButton
				              {
					              SmallImageSource =
						              new BitmapImage(new Uri("/AisPlugin;component/Icons/bell.png",
						                                      UriKind.RelativeOrAbsolute))
				              };
			SoundToggle.SetBinding(RibbonToggleButton.ToolTipProperty,
			                       new System.Windows.Data.Binding("Value")
			                       {
			                       	Source = new TranslationData("TT_ALERT_PLAYSOUND", typeof(TH))
			                       });

			AlertToggle = new RibbonToggleButton()
				              {
					              SmallImageSource =
						              new BitmapImage(new Uri("/AisPlugin;component/Icons/user.png", UriKind.RelativeOrAbsolute))

				              };
			AlertToggle.SetBinding(RibbonToggleButton.ToolTipProperty,
			                       new System.Windows.Data.Binding("Value")
			                       {
			                       	Source = new TranslationData("TT_SHOW_ALERTS_WINDOW", typeof(TH))
			                       });

			// The adding order sets the order inside the group, with the sound toggle first and
			// the alerts window toggle second.
			Items.Add(SoundToggle);
			Items.Add(AlertToggle);
		}
	}
}
