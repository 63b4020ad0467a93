/*
 * Places the AIS settings in the AIS group of the sailing tab: the distance filter, the pass track
 * and the alert panels, one above the other. The panels are created when the base class asks for
 * the registration control, and the public properties then hold them, so that AisPlugin can bind
 * their controls to the AIS window and the plugin properties. Each panel gets a tooltip bound to a
 * translated string.
 */
using System.Windows;
using System.Windows.Controls;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class AisSettings : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{
			return new MenuControlRegistration()
				       {
					       Path = "SailingTab/AisGroup",
					       Index = 1,
					       MenuType = MenuControlType.Plugin
				       };
		}

		public FilterPanel FilterPanel { get; private set; }
		public PassTrackPanel PassTrackPanel { get; private set; }
		public AlertPanel AlertPanel { get; private set; }

		protected override FrameworkElement GetRegistrationControl()
		{
			FilterPanel = new FilterPanel();
			FilterPanel.SetBinding(FrameworkElement.ToolTipProperty,
			                       new System.Windows.Data.Binding("Value") {Source = new TranslationData("T_FILTER_PANEL", typeof(TH))});

			PassTrackPanel = new PassTrackPanel();
			PassTrackPanel.SetBinding(FrameworkElement.ToolTipProperty,
			                          new System.Windows.Data.Binding("Value") {Source = new TranslationData("T_PASS_TRACK_PANEL", typeof(TH))});

			AlertPanel = new AlertPanel();
			AlertPanel.SetBinding(FrameworkElement.ToolTipProperty,
			                      new System.Windows.Data.Binding("Value") {Source = new TranslationData("T_ALERT_PANEL", typeof(TH))});

			var panel = new StackPanel();
			panel.Children.Add(FilterPanel);
			panel.Children.Add(PassTrackPanel);
			panel.Children.Add(AlertPanel);

			return panel;
		}
	}
}
