/*
 * Registers a check box in the map layers visibility group of the sailing tab. Its label and
 * tooltip are bound to translated strings, so they follow the current language. The code only
 * creates the check box and reads nothing from it.
 */
using System;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class AisTargetsVisibilityChbx : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{			
			// This uses the same path as AisSubLayerVisibilityPanel, which registers with Index 1,
			// so the two controls in that group differ only by index.
			return new MenuControlRegistration()
				       {
					       Path = "SailingTab/MapLayersVisibilityGroup",
                           Index=2,
					       MenuType = MenuControlType.Plugin
				       };
		}

		protected override System.Windows.FrameworkElement GetRegistrationControl()
		{
			var reg = new RibbonCheckBox();

			reg.SetBinding(RibbonCheckBox.LabelProperty,
			               new System.Windows.Data.Binding("Value") {Source = new TranslationData("c_ais_targets_in_map", typeof(TH))});

			reg.SetBinding(RibbonCheckBox.ToolTipProperty,
			               new System.Windows.Data.Binding("Value") {Source = new TranslationData("t_ais_targets_in_map", typeof(TH))});

			return reg;
		}
	}
}
