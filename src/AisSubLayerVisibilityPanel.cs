/*
 * Registers a panel of four icon toggle buttons in the map layers visibility group of the sailing
 * tab. The buttons control ship labels, speed vectors, headings and past tracks on the chart. They
 * are created only when the base class asks for the registration control. The public properties
 * then hold them, so other plugin code can read their state or hook their events. Each button gets
 * a tooltip bound to a translated string.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;


namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class AisSubLayerVisibilityPanel : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{
			return new MenuControlRegistration()
				       {
					       Path = "SailingTab/MapLayersVisibilityGroup",
					       Index = 1,
					       MenuType = MenuControlType.Plugin,
				       };
		}

		/// <summary>
		/// These properties are null until GetRegistrationControl runs. Each call builds new
		/// buttons and overwrites them, so references taken earlier point at the previous panel's
		/// buttons.
		/// </summary>
		public RibbonToggleButton ShowLabelsToggle { get; set; }
		public RibbonToggleButton ShowSpeedVectorToggle { get; set; }
		public RibbonToggleButton ShowHeadingToggle { get; set; }
		public RibbonToggleButton ShowPassTrackToggle { get; set; }

		/// <summary>
		/// Every call builds a fresh RibbonControlGroup. The property assignments below are the
		/// only link between the returned panel and this object.
		/// </summary>
		protected override FrameworkElement GetRegistrationControl()
		{
			// The margin is zero here, unlike the small top margins of FilterPanel and AlertPanel.
			var panel = new RibbonControlGroup() { Margin = new Thickness(0, 0, 0, 0) };

			ShowLabelsToggle = new RibbonToggleButton()
				                   {
					                   SmallImageSource =
						                   new BitmapImage(new Uri("/AisPlugin;component/Icons/aisLayerLabel.png",
						                                           UriKind.RelativeOrAbsolute))
				                   };
			// Each tooltip binds to the Value of a TranslationData for its key. All localized text
			// in this plugin uses the same pattern.
			ShowLabelsToggle.SetBinding(RibbonToggleButton.ToolTipProperty,
			                            new System.Windows.Data.Binding("Value")
			                            {
			                            	Source = new TranslationData("t_show_labels", typeof(TH))
			                            });

			ShowSpeedVectorToggle = new RibbonToggleButton()
				                        {
					                        SmallImageSource =
						                        new BitmapImage(new Uri("/AisPlugin;component/Icons/aisLayerSpeed.png",
						                                                UriKind.RelativeOrAbsolute))
				                        };
			ShowSpeedVectorToggle.SetBinding(RibbonToggleButton.ToolTipProperty,
			                                 new System.Windows.Data.Binding("Value")
			                                 {
			                                 	Source = new TranslationData("t_show_speed_vectors", typeof(TH))
			                                 });

			ShowHeadingToggle = new RibbonToggleButton()
				                    {
					                    SmallImageSource =
						                    new BitmapImage(new Uri("/AisPlugin;component/Icons/aisLayerHeading.png",
						                    UriKind.RelativeOrAbsolute))
				                    };
			ShowHeadingToggle.SetBinding(RibbonToggleButton.ToolTipProperty,
			                               new System.Windows.Data.Binding("Value")
			                               {
			                               	Source = new TranslationData("t_show_headings", typeof(TH))
			                               });

			ShowPassTrackToggle = new RibbonToggleButton()
				                      {
					                      SmallImageSource =
						                      new BitmapImage(new Uri("/AisPlugin;component/Icons/passtrack.png",
						                                              UriKind.RelativeOrAbsolute))
				                      };
			ShowPassTrackToggle.SetBinding(RibbonToggleButton.ToolTipProperty,
			                               new System.Windows.Data.Binding("Value")
			                               {
			                               	Source = new TranslationData("t_show_pass_track", typeof(TH))
			                               });


			// The adding order is the display order: labels, speed vector, heading, then past
			// track.
			panel.Items.Add(ShowLabelsToggle);
			panel.Items.Add(ShowSpeedVectorToggle);
			panel.Items.Add(ShowHeadingToggle);
			panel.Items.Add(ShowPassTrackToggle);

			return panel;
		}
	}
}
