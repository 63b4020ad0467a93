/*
 * Places a button in the AIS group of the sailing tab that zooms the map to the target selected in
 * the AIS window. AisPlugin gives it the window's ZoomCommand. Its label and tooltip are bound to
 * translated strings.
 */
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class ZoomToTargetBtn : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{
			return new MenuControlRegistration()
				       {
					       Path = "SailingTab/AisGroup",
					       Index = 0,
					       MenuType = MenuControlType.Plugin
				       };
		}

		protected override System.Windows.FrameworkElement GetRegistrationControl()
		{
			var reg = new RibbonButton();

			reg.SetBinding(RibbonButton.LabelProperty,
			               new System.Windows.Data.Binding("Value") {Source = new TranslationData("c_zoom_to_selected", typeof(TH))});

			reg.SetBinding(RibbonButton.ToolTipProperty,
			               new System.Windows.Data.Binding("Value") {Source = new TranslationData("t_zoom_to_selected", typeof(TH))});

			return reg;
		}
	}
}
