/*
 * Single shared instance that declares a PropertyChanged event and has no other members.
 */
using System.ComponentModel;

using WELNEVEL.SystemEx;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class Commands : Singleton<Commands>, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
