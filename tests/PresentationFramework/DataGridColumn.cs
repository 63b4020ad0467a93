// Test stand-in for WPF's DataGridColumn: AisComparer reads the sorted column's Header, so CoreCLR
// needs the type to run the comparer that the AIS window sorts its rows with.
namespace System.Windows.Controls
{
    public class DataGridColumn
    {
        public object Header { get; set; }
    }
}
