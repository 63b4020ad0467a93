/*
 * Builds a small ribbon group holding a distance text box and a toggle button that switches the
 * distance filter on. Both controls are exposed through properties with private setters, so other
 * plugin code can read the typed distance and the toggle state. No handler is attached to the
 * button here. Tooltips are bound to translated strings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Microsoft.Windows.Controls.Ribbon;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization.XamlMarkupExtension;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
	public class FilterPanel : RibbonControlGroup
	{
		public RibbonToggleButton ActivateBtn { get; private set; }

		public TextBox TextBox { get; private set; }

		public FilterPanel()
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
			                   	Source = new TranslationData("t_distance_in_current_units", typeof(TH))
			                   });
			TextBox.PreviewTextInput += TextBox_PreviewTextInput;

			ActivateBtn = new RibbonToggleButton
				{
					SmallImageSource =
						new BitmapImage(new Uri("/AisPlugin;component/Icons/new_dfilter.png", UriKind.RelativeOrAbsolute)),
				};
			// TextBox.ToolTipProperty is the tooltip property that all framework elements share,
			// so this binding gives the button its own tooltip.
			ActivateBtn.SetBinding(TextBox.ToolTipProperty,
			                   new System.Windows.Data.Binding("Value")
			                   {
			                   	Source = new TranslationData("t_activate_distance_filter", typeof(TH))
			                   });
			Items.Add(TextBox);
			Items.Add(ActivateBtn);
		}

		void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			int res;

			// PreviewTextInput fires before the text enters the box, and setting Handled drops any
			// chunk that does not parse as an int. For example, "7" goes through, while ".", "-"
			// or "a" is swallowed.
			e.Handled = !int.TryParse(e.Text, out res);
		}
	}
}
