// Stand-in for the ribbon library (Microsoft.Windows.Controls.Ribbon), which no registry serves:
// each class is an empty subclass of the framework's System.Windows.Controls.Ribbon class of that name.
namespace Microsoft.Windows.Controls.Ribbon
{
    public class RibbonGroup : System.Windows.Controls.Ribbon.RibbonGroup { }

    public class RibbonTab : System.Windows.Controls.Ribbon.RibbonTab { }

    public class RibbonButton : System.Windows.Controls.Ribbon.RibbonButton { }

    public class RibbonCheckBox : System.Windows.Controls.Ribbon.RibbonCheckBox { }

    public class RibbonToggleButton : System.Windows.Controls.Ribbon.RibbonToggleButton { }

    public class RibbonControlGroup : System.Windows.Controls.Ribbon.RibbonControlGroup { }
}
