// Test stand-in for WPF's PresentationFramework, which does not run on Linux. CoreCLR resolves the
// UserControl that AisPluginProperties.GetControl returns when it compares that override with the
// host's abstract method, so loading AisPluginProperties needs an assembly of this name that holds
// the type. No test makes a WPF object.
namespace System.Windows.Controls
{
    public class UserControl
    {
    }
}
