/*
 * Shortcut whose command is the static MyCommand, which AisPlugin sets to hide the AIS window;
 * Name is the fixed key below, and Description is that key localised.
 */
using System.Windows.Input;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin.Shortcuts
{
    public class ShowAISWindowMessage : ShortcutMessage 
    {
        internal const string MESSAGE = "AIS_SHOW_AIS_EVENT";
        internal static ICommand MyCommand { get; set; } 
        
        public override string Description
        {
            get { return ATranslator<TH>.Localise(Name); }
        }

        public override string Name
        {
            get { return MESSAGE; }
        }

        public override ICommand Command
        {
            get { return MyCommand; }
        }
    }
}
