/*
 * Holds the AIS plugin's user settings, exported through MEF and shown in a property grid. The
 * constructor loads default values. Localised names and descriptions come from TH resource keys,
 * and the string categories "1" to "3" group the settings. MEF injects the plugin info, which
 * GetPluginInfo hands back. Two alarm flags are hidden from the grid and raise property-change
 * notifications, which the plain auto-properties do not.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using WELNEVEL.Framework.Rawe.Core;
using WELNEVEL.SystemEx.Localization; 
using System.Windows.Controls;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    [Export]
    public class AisPluginProperties : APluginProperties<AisPluginProperties>
    {
        /// <summary>
        /// Filled by MEF composition under the AisPlugin contract, so it is null until composition
        /// has run.
        /// </summary>
        [Import(typeof(AisPlugin))]
        private IPluginInfo _pluginInfo = null;

        /// <summary>
        /// Defaults copied into the settings by the constructor; nothing else in the class reads
        /// them.
        /// </summary>
        private const int DEFAULT_MAX_AIS_TARGET_AGE = 600;
        private const int DEFAULT_MIN_CPA = 1852; 
        private const int DEFAULT_MIN_TCPA = 30;
        private const int DEFAULT_COL_REFR = 20;
        private const int DEFAULT_COG_PREDICTION = 5;
        private const int DEFAULT_PASSTRACK_HISTORY_MIN = 10;

        /// <summary>
        /// Backing fields for the two notifying properties below; both start false.
        /// </summary>
        bool _isSoundAisAlarm = false;
        bool _isAlarmPopup = false;

        public AisPluginProperties()
        {
            MaxAisTargetAge = DEFAULT_MAX_AIS_TARGET_AGE;
            MinCpa = DEFAULT_MIN_CPA;
            MinTcpa = DEFAULT_MIN_TCPA;
            ColRefreshPeriod = DEFAULT_COL_REFR;
            HasFilterKnownPosition = true;
            CogPredictionTime = DEFAULT_COG_PREDICTION;
            PassTrackHistory = DEFAULT_PASSTRACK_HISTORY_MIN;
            LargeSizeSymbol = false;
        }

        public override IPluginInfo GetPluginInfo()
        {
            return _pluginInfo;
        }

        /// <summary>
        /// Returns null rather than a settings control.
        /// </summary>
        public override UserControl GetControl()
        {
            return null;
        }

        #region plugin prop

                
        [LocalizedDescription("MaxAisTargetAge_pd", typeof(TH))]
        [LocalizedDisplayName("MaxAisTargetAge_p", typeof(TH))]
        [CategoryAttribute("2")] // settings group
        public int MaxAisTargetAge { get; set; }                 
        
        [LocalizedDisplayName("MinCPA_p", typeof(TH))]
        [CategoryAttribute("1")] // settings group
        [LocalizedDescription("MinCPA_pd", typeof(TH))]
        public int MinCpa { get; set; }                         

        [LocalizedDescription("MinTCPA_pd", typeof(TH))]
        [CategoryAttribute("1")] // settings group
        [LocalizedDisplayName("MinTCPA_p", typeof(TH))]
        public int MinTcpa { get; set; }                        

        [LocalizedDescription("ColRefreshPeriod_pd", typeof(TH))]
        [CategoryAttribute("1")] // settings group
        [LocalizedDisplayName("ColRefreshPeriod_p", typeof(TH))]
        public int ColRefreshPeriod { get; set; }

        [LocalizedDescription("FilterKnowPosition_pd", typeof(TH))]
        [CategoryAttribute("3")] // settings group
        [LocalizedDisplayName("FilterKnowPosition_p", typeof(TH))]
        public bool HasFilterKnownPosition { get; set; }

        [CategoryAttribute("2")] // settings group
        [LocalizedDisplayName("CogPrediction_p", typeof(TH))]
        [LocalizedDescription("CogPrediction_pd", typeof(TH))]
        public int CogPredictionTime { get; set; }      

        [LocalizedDisplayName("PassTrackHist_p", typeof(TH))]
        [LocalizedDescription("PassTrackHist_pd", typeof(TH))]
        [CategoryAttribute("2")] // settings group
        public int PassTrackHistory { get; set; }               

        /// <summary>
        /// The constructor gives this no default, so it starts at 0.
        /// </summary>
        [CategoryAttribute("3")] // settings group
        [LocalizedDisplayName("OwnMMSI_p", typeof(TH))]
        [LocalizedDescription("OwnMMSI_pd", typeof(TH))]
        public int MyAisMMSI { get; set; }                  

       // symbol related
        [LocalizedDescription("largeSymbol_pd", typeof(TH))]
        [LocalizedDisplayName("largeSymbol_p", typeof(TH))]
       [CategoryAttribute("3")] // settings group
        public bool LargeSizeSymbol { get; set; }             


        #endregion

        /// <summary>
        /// Browsable(false) hides it from the property grid. The setter raises OnPropertyChanged,
        /// naming the property through a lambda, even when the value is unchanged.
        /// </summary>
        [Browsable(false)]
        public bool IsAisAlarmSound
        {
            get
            {
                return _isSoundAisAlarm;
            }
            set
            {
                _isSoundAisAlarm = value;
                OnPropertyChanged(() => IsAisAlarmSound);
            }
        }

        /// <summary>
        /// Follows the same pattern as IsAisAlarmSound, backed by _isAlarmPopup.
        /// </summary>
        [Browsable(false)]
        public bool IsAlarmPopup
        {
            get
            {
                return _isAlarmPopup;
            }
            set
            {
                _isAlarmPopup = value;
                OnPropertyChanged(() => IsAlarmPopup);
            }
        }
    }
}
