/*
 * Registers a "Test" ribbon group under "/TestingTab", which matches the Name that TestingTab
 * gives its tab. The group's own Name, the class name, is the second segment of ClearTargetsBtn's
 * path.
 */
using WELNEVEL.Framework.Rawe.Core;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class TestAisGroup : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{
			return new MenuControlRegistration()
				       {
					       Path = "/TestingTab",
					       Index = -1,
					       MenuType = MenuControlType.Plugin,
				       };
		}

		protected override System.Windows.FrameworkElement GetRegistrationControl()
		{
			var group_reg = new Microsoft.Windows.Controls.Ribbon.RibbonGroup()
				                {
					                Name = GetType().Name,
					                Header = "Test"
				                };

			return group_reg;
		}
	}
}
