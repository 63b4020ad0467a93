/*
 * Picks a grid row style for an AIS target from its warning and age state.
 */
using System.Windows;
using System.Windows.Controls;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class RowStyleSelector : StyleSelector
    {
        public Style NormalStyle
        {
            get;
            set;
        }

        public Style CollisionWarningStyle
        {
            get;
            set;
        }

        public Style PreDeleteStyle
        {
            get;
            set;
        }

        /// <summary>
        /// A collision warning wins over obsolescence: an obsolete target gets PreDeleteStyle only
        /// while it has no warning. Items that aren't AisTargetInfo fall back to the base selector.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            var target = item as AisTargetInfo;
            if (target == null)
                return base.SelectStyle(item, container);

            if (target.IsObsolete && !target.CollisionWarning)
                return PreDeleteStyle;
            else if (target.CollisionWarning)
                return CollisionWarningStyle;

            return NormalStyle;
        }
    }
}
