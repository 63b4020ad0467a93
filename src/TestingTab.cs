/*
 * Registers a ribbon tab headed "Test" for the plugin's test controls. Unlike the "SailingTab"
 * paths elsewhere, its Path is null and names no parent. Its Name, the class name, is the first
 * segment of TestAisGroup's path.
 */
using System;
using System.Windows;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class TestingTab : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{
			return new MenuControlRegistration()
				       {
					       Path = null,
					       Index = Int32.MaxValue,
					       MenuType = MenuControlType.Plugin,
				       };
		}

		protected override FrameworkElement GetRegistrationControl()
		{

			var reg = new RibbonTab()
				          {
					          Name = GetType().Name,
					          Header = "Test"
				          };

			return reg;
		}
	}
}
