/*
 * Places a button with fixed, untranslated text into the test group. The path reaches that group
 * through the tab and group names set by TestingTab and TestAisGroup.
 */
using System;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class ClearTargetsBtn : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{
			return new MenuControlRegistration()
				       {
					       Path = "/TestingTab/TestAisGroup",
					       Index = 0,
					       MenuType = MenuControlType.Plugin
				       };
		}

		protected override System.Windows.FrameworkElement GetRegistrationControl()
		{
			var reg = new RibbonButton()
				          {
					          Label = "Clear AIS targets",
					          ToolTip = "Clear all targets in AIS grid (for testing only)"
				          };
			// Any command bound to this button receives the button itself as its parameter.
			reg.CommandParameter = reg;

			return reg;
		}
	}
}
