/*
 * Translator for the plugin's texts. Its constants are resource keys handed to
 * ATranslator<TH>.Localise, such as TITLE for the plugin title and C_ALERT_TITLE for the collision
 * alert caption. Provider supplies the ResX lookup over the Resources type. The string values, not
 * the constant names, reach the translator, so a key added here must match its resource name as
 * written.
 */
using WELNEVEL.SystemEx.Localization;
using System.Windows;

namespace WELNEVEL.NAVIS.Plugins.AisPlugin
{
    public class TH : ATranslator<TH> 
    {
        public override ITranslationProvider Provider
        {
            // A new provider is built on every get; nothing is cached here.
            get { return new ResxTranslationProvider(typeof(Resources)); }
        }
        /// <summary>
        /// Read by AisPlugin.Title.
        /// </summary>
        public const string TITLE = "AIS";
        public const string T_AIS_WINDOW = "t_ais_window";

        /// <summary>
        /// Caption set on the collision alert window in AisPlugin.DoCollisionWarning.
        /// </summary>
        public const string C_ALERT_TITLE = "C_ALERT_TITLE";
        public const string C_ALERT_YES = "C_ALERT_YES";
        public const string C_ALERT_NO = "C_ALERT_NO";

        /// <summary>
        /// Keys come in pairs sharing a base name, one value ending in _p and one in _pd. The value
        /// text can differ from the constant name: P_FILTER_KNOWN_POSITION holds
        /// FilterKnowPosition_p, so copy the value, not the name.
        /// </summary>
        public const string P_MAX_AIS_TARGET_AGE = "MaxAisTargetAge_p";
        public const string PD_MAX_AIS_TARGET_AGE = "MaxAisTargetAge_pd";
        public const string P_COL_REFRESH_PERIOD = "ColRefreshPeriod_p";
        public const string PD_COL_REFRESH_PERIOD = "ColRefreshPeriod_pd";
        public const string P_MIN_CPA = "MinCPA_p";
        public const string PD_MIN_CPA = "MinCPA_pd";
        public const string P_MIN_TCPA = "MinTCPA_p";
        public const string PD_MIN_TCPA = "MinTCPA_pd";
        public const string P_FILTER_KNOWN_POSITION = "FilterKnowPosition_p";
        public const string PD_FILTER_KNOWN_POSITION = "FilterKnowPosition_pd";
        public const string P_COG_PREDICTION = "CogPrediction_p";
        public const string PD_COG_PREDICTION = "CogPrediction_pd";
        public const string P_PASSTRACK_HISTORY = "PassTrackHist_p";
        public const string PD_PASSTRACK_HISTORY = "PassTrackHist_pd";
        public const string P_OWN_MMSI = "OwnMMSI_p";
        public const string PD_OWN_MMSI = "OwnMMSI_pd";


        /// <summary>
        /// Column header keys; the casing of the values is mixed (vessel_name_header, IMON_header,
        /// Status_header) and each is kept exactly as written.
        /// </summary>
        public const string VESSEL_NAME_HEADER = "vessel_name_header";
        public const string CPA_HEADER = "cpa_header";
        public const string TCPA_HEADER = "tcpa_header";
        public const string MMSI_HEADER = "mmsi_header";
        public const string Distance_HEADER = "distance_header";
        public const string Bearing_HEADER = "bearing_header";
        public const string SOG_HEADER = "sog_header";
        public const string COG_HEADER = "cog_header";
        public const string ROT_HEADER = "rot_header";
        public const string Heading_HEADER = "heading_header";
        public const string LAT_HEADER = "lat_header";
        public const string LON_HEADER = "lon_header";
        public const string DESTINATION_HEADER = "destination_header";
        public const string CLASS_HEADER = "class_header";
        public const string CALL_SIGN_HEADER = "callSign_header";
        public const string IMON_HEADER = "IMON_header";
        public const string STATUS_HEADER = "Status_header";
        public const string TYPE_HEADER = "Type_header";
        public const string ETA_HEADER = "ETA_header";
        public const string T_LENGTH_OF_VESSEL = "t_length";
        public const string LENGTH_OF_VESSEL_HEADER = "length_of_vessel_header";
        public const string BEAM_HEADER = "Beam_header";
        public const string DRAUGHT_HEADER = "Draught_header";
        public const string MSG_AGE_HEADER = "msg_age_header";
        public const string LEFT_PERCENT_OF_AGE = "left_percent_of_age";
        public const string MINUTES_SHORT = "minutes_short";
        /// <summary>
        /// Ends in _p like the pairs above, but has no _pd partner here.
        /// </summary>
        public const string P_LARGE_SYMBOL = "largeSymbol_p";

        public const string C_SHOW_TARGET_LABEL = "c_show_target_label";
        public const string C_SELECT_TARGET = "c_select_target";

        public const string DIM_HEADER = "dim_header";

        public const string C_SOG_COG_FORMAT = "c_sog_cog_format";
        public const string C_CPA_TCPA_FORMAT = "c_cpa_tcpa_format";
        
        /// <summary>
        /// C_ and T_ variants of one base, such as C_ZOOM and T_ZOOM, are separate keys with
        /// separate values.
        /// </summary>
        public const string C_BUTTON_X = "c_button_x";
        public const string C_CENTER = "c_center";
        public const string T_CENTER = "t_center";
        public const string C_ZOOM = "c_zoom";
        public const string T_ZOOM = "t_zoom";

        public const string T_NAVIGATIONAL_STATUS = "t_navigational_status";
        public const string T_SHIP_AND_CARGO_CLASSIFICATION = "t_ship_and_cargo_classification";

        public const string T_MESSAGE_UPDATE = "t_message_update";
        public const string C_MESSAGE_UPDATE = "c_message_update";
        public const string C_LIVE = "c_live";
        public const string C_LEFT_X_PERCENT_OF_MAX_AGE = "c_left_x_percent_of_max_age";
        public const string C_NEVER_DELETE = "c_never_delete";
        public const string T_NEVER_DELETE = "t_never_delete";
        public const string C_ZOOM_TO_SELECTED = "c_zoom_to_selected";
        public const string T_ZOOM_TO_SELECTED = "t_zoom_to_selected";
        public const string T_TRACK_HISTORY_IN_MINUTES = "t_track_history_in_minutes";
        public const string T_SHOW_PASS_TRACK = "t_show_pass_track";
        public const string T_DISTANCE_IN_CURRENT_UNITS = "t_distance_in_current_units";
        public const string T_ACTIVATE_DISTANCE_FILTER = "t_activate_distance_filter";
        public const string C_AIS_TARGETS_IN_MAP = "c_ais_targets_in_map";
        public const string T_AIS_TARGETS_IN_MAP = "t_ais_targets_in_map";
        public const string T_SHOW_LABELS = "t_show_labels";
        public const string T_SHOW_SPEED_VECTORS = "t_show_speed_vectors";
        public const string T_SHOW_HEADINGS = "t_show_headings";
        /// <summary>
        /// From here on the values are written in upper case, identical to their constant names,
        /// unlike most keys above.
        /// </summary>
        public const string C_FILTERED_TO_DIST = "C_FILTERED_TO_DIST";
        /// <summary>
        /// TT_ is a third prefix alongside C_ and T_.
        /// </summary>
        public const string TT_ALERT_PLAYSOUND = "TT_ALERT_PLAYSOUND";
        public const string TT_SHOW_ALERTS_WINDOW = "TT_SHOW_ALERTS_WINDOW";
        public const string T_PASS_TRACK_PANEL = "T_PASS_TRACK_PANEL";
        public const string T_FILTER_PANEL = "T_FILTER_PANEL";
        public const string T_ALERT_PANEL = "T_ALERT_PANEL";
    }
}
