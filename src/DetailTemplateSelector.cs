/*
 * Picks the detail template for an AIS target: the collision-warning template while its
 * CollisionWarning is set, and the normal one otherwise. Items that aren't AisTargetInfo fall back
 * to the base selector.
 */
using System.Windows.Controls;
using System.Windows;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class DetailTemplateSelector : DataTemplateSelector
    {
        public DataTemplate NormalDetailTemplate { get; set; }
        public DataTemplate CollisionWarningDetailTemplate { get; set; }

        public override System.Windows.DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var target = item as AisTargetInfo;
            if (target == null)
                return base.SelectTemplate(item, container);

            if (target.CollisionWarning)
                return CollisionWarningDetailTemplate;
            else
                return NormalDetailTemplate;
        }

    }
}
