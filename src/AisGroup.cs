/*
 * Registers an AIS ribbon group on the sailing tab through the MenuControl base. That base asks
 * for a registration, which says where the group goes, and then for the control to place there.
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
	public class AisGroup : MenuControl
	{
		protected override MenuControlRegistration GetRegistration()
		{
			return new MenuControlRegistration()
				       {
					       Path = "SailingTab",
					       Index = int.MaxValue,
					       MenuType = MenuControlType.Plugin
				       };
		}

		protected override FrameworkElement GetRegistrationControl()
		{
			// The group's Name is the class name, the same form other registrations use in their
			// Path segments. The header is bound to the translated "AIS" key.
			var res = new RibbonGroup()
				          {
					          LargeImageSource =
						          new BitmapImage(new Uri("/AisPlugin;component/Icons/ais_large.png", UriKind.RelativeOrAbsolute)),
					          Name = GetType().Name,
				          };
			res.SetBinding(RibbonGroup.HeaderProperty,
			               new System.Windows.Data.Binding("Value") {Source = new TranslationData("AIS", typeof(TH))});

			return res;
		}
	}
}
