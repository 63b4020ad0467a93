namespace WELNEVEL.NAVIS.Plugins.AisPlugin {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс был автоматически создан при помощи StronglyTypedResourceBuilder
    // класса с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WELNEVEL.NAVIS.Plugins.AisPlugin.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на AIS.
        /// </summary>
        internal static string AIS {
            get {
                return ResourceManager.GetString("AIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Морской знак/навигационный ориентир.
        /// </summary>
        internal static string AIS_ATON {
            get {
                return ResourceManager.GetString("AIS_ATON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Базовая станция.
        /// </summary>
        internal static string AIS_Base {
            get {
                return ResourceManager.GetString("AIS_Base", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Класс A.
        /// </summary>
        internal static string AIS_Class_A {
            get {
                return ResourceManager.GetString("AIS_Class_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Класс B.
        /// </summary>
        internal static string AIS_Class_B {
            get {
                return ResourceManager.GetString("AIS_Class_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать AIS сигнал.
        /// </summary>
        internal static string AIS_SHOW_AIS_EVENT {
            get {
                return ResourceManager.GetString("AIS_SHOW_AIS_EVENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неизвестный.
        /// </summary>
        internal static string AIS_Unknown {
            get {
                return ResourceManager.GetString("AIS_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Название.
        /// </summary>
        internal static string AisPlugin {
            get {
                return ResourceManager.GetString("AisPlugin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ширина.
        /// </summary>
        internal static string Beam_header {
            get {
                return ResourceManager.GetString("Beam_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пеленг.
        /// </summary>
        internal static string bearing_header {
            get {
                return ResourceManager.GetString("bearing_header", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на AIS целей на карте
        ///нажмите на заголовок для просмотра деталей.
        /// </summary>
        internal static string c_ais_targets_in_map {
            get {
                return ResourceManager.GetString("c_ais_targets_in_map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на AIS сигналы.
        /// </summary>
        internal static string C_ALERT_TITLE {
            get {
                return ResourceManager.GetString("C_ALERT_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ^X.
        /// </summary>
        internal static string c_button_x {
            get {
                return ResourceManager.GetString("c_button_x", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на По центру карты.
        /// </summary>
        internal static string c_center {
            get {
                return ResourceManager.GetString("c_center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расстояние наибольшего сближения {0},
        ///время до наибольшего сближения: {1}.
        /// </summary>
        internal static string c_cpa_tcpa_format {
            get {
                return ResourceManager.GetString("c_cpa_tcpa_format", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Отфильтровано до расстояния: .
        /// </summary>
        internal static string C_FILTERED_TO_DIST {
            get {
                return ResourceManager.GetString("C_FILTERED_TO_DIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0:0.00}% срока действия осталось.
        /// </summary>
        internal static string c_left_x_percent_of_max_age {
            get {
                return ResourceManager.GetString("c_left_x_percent_of_max_age", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Наблюдение.
        /// </summary>
        internal static string c_live {
            get {
                return ResourceManager.GetString("c_live", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Последний получаемый signal {0} секунд назад.
        /// </summary>
        internal static string c_message_update {
            get {
                return ResourceManager.GetString("c_message_update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Никогда не удалять.
        /// </summary>
        internal static string c_never_delete {
            get {
                return ResourceManager.GetString("c_never_delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на выберите AIS сигнал в панели сигналов выше.
        /// </summary>
        internal static string c_select_target {
            get {
                return ResourceManager.GetString("c_select_target", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать метку.
        /// </summary>
        internal static string c_show_target_label {
            get {
                return ResourceManager.GetString("c_show_target_label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на SOG: {0} узел, COG: {1} градусов.
        /// </summary>
        internal static string c_sog_cog_format {
            get {
                return ResourceManager.GetString("c_sog_cog_format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Масшабировать.
        /// </summary>
        internal static string c_zoom {
            get {
                return ResourceManager.GetString("c_zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Масштаб к выбранному.
        /// </summary>
        internal static string c_zoom_to_selected {
            get {
                return ResourceManager.GetString("c_zoom_to_selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позывной.
        /// </summary>
        internal static string callSign_header {
            get {
                return ResourceManager.GetString("callSign_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Класс.
        /// </summary>
        internal static string class_header {
            get {
                return ResourceManager.GetString("class_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путевой угол.
        /// </summary>
        internal static string cog_header {
            get {
                return ResourceManager.GetString("cog_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тренд предсказания.
        /// </summary>
        internal static string CogPrediction_p {
            get {
                return ResourceManager.GetString("CogPrediction_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время прогнозирования (мин).
        /// </summary>
        internal static string CogPrediction_pd {
            get {
                return ResourceManager.GetString("CogPrediction_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Период обновления столбца.
        /// </summary>
        internal static string ColRefreshPeriod_p {
            get {
                return ResourceManager.GetString("ColRefreshPeriod_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Период обновления столбцов в панели заголовка AIS целей.
        /// </summary>
        internal static string ColRefreshPeriod_pd {
            get {
                return ResourceManager.GetString("ColRefreshPeriod_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расстояние наибольшего сближения.
        /// </summary>
        internal static string cpa_header {
            get {
                return ResourceManager.GetString("cpa_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Назначение.
        /// </summary>
        internal static string destination_header {
            get {
                return ResourceManager.GetString("destination_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на С/К/П/Н.
        /// </summary>
        internal static string dim_header {
            get {
                return ResourceManager.GetString("dim_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дистанция.
        /// </summary>
        internal static string distance_header {
            get {
                return ResourceManager.GetString("distance_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Осадка.
        /// </summary>
        internal static string Draught_header {
            get {
                return ResourceManager.GetString("Draught_header", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на AIS целей в карте.
        /// </summary>
        internal static string ETA_header {
            get {
                return ResourceManager.GetString("ETA_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Только  позиция знает элементы.
        /// </summary>
        internal static string FilterKnowPosition_p {
            get {
                return ResourceManager.GetString("FilterKnowPosition_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отфильтровать AIS_ATON и базовые цели у которых нет позиции.
        /// </summary>
        internal static string FilterKnowPosition_pd {
            get {
                return ResourceManager.GetString("FilterKnowPosition_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Курс по компасу.
        /// </summary>
        internal static string heading_header {
            get {
                return ResourceManager.GetString("heading_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер ИМО.
        /// </summary>
        internal static string IMON_header {
            get {
                return ResourceManager.GetString("IMON_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Классы AIS целей как большие символы.
        /// </summary>
        internal static string largeSymbol_p {
            get {
                return ResourceManager.GetString("largeSymbol_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Классы AIS показать как большие символы на карте.
        /// </summary>
        internal static string largeSymbol_pd {
            get {
                return ResourceManager.GetString("largeSymbol_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Широта.
        /// </summary>
        internal static string lat_header {
            get {
                return ResourceManager.GetString("lat_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Осталось {0:0.00}% возраста.
        /// </summary>
        internal static string left_percent_of_age {
            get {
                return ResourceManager.GetString("left_percent_of_age", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина.
        /// </summary>
        internal static string length_of_vessel_header {
            get {
                return ResourceManager.GetString("length_of_vessel_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Долгота.
        /// </summary>
        internal static string lon_header {
            get {
                return ResourceManager.GetString("lon_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Срок действия AIS цели.
        /// </summary>
        internal static string MaxAisTargetAge_p {
            get {
                return ResourceManager.GetString("MaxAisTargetAge_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Максимальное время AIS цели существуют без обновлений (минут). Set {0}до бесконечности..
        /// </summary>
        internal static string MaxAisTargetAge_pd {
            get {
                return ResourceManager.GetString("MaxAisTargetAge_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Минимальнaя расстояние наибольшего сближения.
        /// </summary>
        internal static string MinCPA_p {
            get {
                return ResourceManager.GetString("MinCPA_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установите минимальные расстояние наибольшего сближения, о котором заявлено, что сигнал AIS находится в опасности, Если это наименьшее значение рассчитывается, перехват, если нет расчета, возможен..
        /// </summary>
        internal static string MinCPA_pd {
            get {
                return ResourceManager.GetString("MinCPA_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Минимальнaя время до наибольшего приближения.
        /// </summary>
        internal static string MinTCPA_p {
            get {
                return ResourceManager.GetString("MinTCPA_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установите минимальное время, заявляется, что сигнал AIS находится в опасности, Если это наименьшее значение рассчитывается, перехват, если нет расчета, возможен..
        /// </summary>
        internal static string MinTCPA_pd {
            get {
                return ResourceManager.GetString("MinTCPA_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на мин.
        /// </summary>
        internal static string minutes_short {
            get {
                return ResourceManager.GetString("minutes_short", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на СНС.
        /// </summary>
        internal static string mmsi_header {
            get {
                return ResourceManager.GetString("mmsi_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Давность.
        /// </summary>
        internal static string msg_age_header {
            get {
                return ResourceManager.GetString("msg_age_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на На мели.
        /// </summary>
        internal static string NavStatus_Aground {
            get {
                return ResourceManager.GetString("NavStatus_Aground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на На якоре.
        /// </summary>
        internal static string NavStatus_Anchored {
            get {
                return ResourceManager.GetString("NavStatus_Anchored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ограничено осадкой.
        /// </summary>
        internal static string NavStatus_Constricted_by_draught {
            get {
                return ResourceManager.GetString("NavStatus_Constricted_by_draught", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Рыбопромысловое судно выполняет движение.
        /// </summary>
        internal static string NavStatus_Engaged_in_fishing_operations {
            get {
                return ResourceManager.GetString("NavStatus_Engaged_in_fishing_operations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высокоскоростной водоизмещающий корабль.
        /// </summary>
        internal static string NavStatus_High_seed_craft {
            get {
                return ResourceManager.GetString("NavStatus_High_seed_craft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на На причале.
        /// </summary>
        internal static string NavStatus_Moored {
            get {
                return ResourceManager.GetString("NavStatus_Moored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не определен (по умолчанию).
        /// </summary>
        internal static string NavStatus_Not_defined {
            get {
                return ResourceManager.GetString("NavStatus_Not_defined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Несет сигналы "не могу маневрировать".
        /// </summary>
        internal static string NavStatus_Not_under_command {
            get {
                return ResourceManager.GetString("NavStatus_Not_under_command", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ограничена маневренность, использует AIS.
        /// </summary>
        internal static string NavStatus_Restricted_manoeuvrability {
            get {
                return ResourceManager.GetString("NavStatus_Restricted_manoeuvrability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Двигается под парусом.
        /// </summary>
        internal static string NavStatus_Under_way_sailing {
            get {
                return ResourceManager.GetString("NavStatus_Under_way_sailing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Двигается с работающим двигателем.
        /// </summary>
        internal static string NavStatus_Under_way_using_engine {
            get {
                return ResourceManager.GetString("NavStatus_Under_way_using_engine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Крылатое судно над землей.
        /// </summary>
        internal static string NavStatus_Wing_in_ground_effect {
            get {
                return ResourceManager.GetString("NavStatus_Wing_in_ground_effect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на CНС.
        /// </summary>
        internal static string OwnMMSI_p {
            get {
                return ResourceManager.GetString("OwnMMSI_p", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установите свое собственное судно CНС для выборки.
        /// </summary>
        internal static string OwnMMSI_pd {
            get {
                return ResourceManager.GetString("OwnMMSI_pd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считанный трек истории.
        /// </summary>
        internal static string PassTrackHist_p {
            get {
                return ResourceManager.GetString("PassTrackHist_p", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Считанный трек истории для показа AIS целей.
        /// </summary>
        internal static string PassTrackHist_pd {
            get {
                return ResourceManager.GetString("PassTrackHist_pd", resourceCulture);
            }
        }


        /// <summary>
        ///   Ищет локализованную строку, похожую на Чайка.
        /// </summary>
        internal static string PosFixTypes_Chayka {
            get {
                return ResourceManager.GetString("PosFixTypes_Chayka", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Комбинированные GPS/ГЛОННАС.
        /// </summary>
        internal static string PosFixTypes_Combines_GPS_GLONASS {
            get {
                return ResourceManager.GetString("PosFixTypes_Combines_GPS_GLONASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ГЛОННАС.
        /// </summary>
        internal static string PosFixTypes_GLONASS {
            get {
                return ResourceManager.GetString("PosFixTypes_GLONASS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на GPS.
        /// </summary>
        internal static string PosFixTypes_GPS {
            get {
                return ResourceManager.GetString("PosFixTypes_GPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Интегрированная навигационная система.
        /// </summary>
        internal static string PosFixTypes_Integrated_navigation_system {
            get {
                return ResourceManager.GetString("PosFixTypes_Integrated_navigation_system", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лоран-C.
        /// </summary>
        internal static string PosFixTypes_Loran_C {
            get {
                return ResourceManager.GetString("PosFixTypes_Loran_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прошло топографическую съемку.
        /// </summary>
        internal static string PosFixTypes_Surveyed {
            get {
                return ResourceManager.GetString("PosFixTypes_Surveyed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неопределенные (по умолчанию).
        /// </summary>
        internal static string PosFixTypes_Undefined {
            get {
                return ResourceManager.GetString("PosFixTypes_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на По умолчанию.
        /// </summary>
        internal static string rot_header {
            get {
                return ResourceManager.GetString("rot_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оборудование для предотвращения загрязнений.
        /// </summary>
        internal static string ShipCargo_Anti_pollution_equipment {
            get {
                return ResourceManager.GetString("ShipCargo_Anti_pollution_equipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Груз, все суда этого типа.
        /// </summary>
        internal static string ShipCargo_Cargo_all_ships_of_this_type {
            get {
                return ResourceManager.GetString("ShipCargo_Cargo_all_ships_of_this_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Груз, Категория опасности, «А».
        /// </summary>
        internal static string ShipCargo_Cargo_Hazardous_category_A {
            get {
                return ResourceManager.GetString("ShipCargo_Cargo_Hazardous_category_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Груз, Категория опасности, «B».
        /// </summary>
        internal static string ShipCargo_Cargo_Hazardous_category_B {
            get {
                return ResourceManager.GetString("ShipCargo_Cargo_Hazardous_category_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Груз, Категория опасности, «C».
        /// </summary>
        internal static string ShipCargo_Cargo_Hazardous_category_C {
            get {
                return ResourceManager.GetString("ShipCargo_Cargo_Hazardous_category_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Груз, Категория опасности, «D».
        /// </summary>
        internal static string ShipCargo_Cargo_Hazardous_category_D {
            get {
                return ResourceManager.GetString("ShipCargo_Cargo_Hazardous_category_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Груз, без дополнительной информации.
        /// </summary>
        internal static string ShipCargo_Cargo_No_additional_information {
            get {
                return ResourceManager.GetString("ShipCargo_Cargo_No_additional_information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Груз, зарезервированный для будущего использования.
        /// </summary>
        internal static string ShipCargo_Cargo_Reserved_for_future_use1 {
            get {
                return ResourceManager.GetString("ShipCargo_Cargo_Reserved_for_future_use1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Операции погружения.
        /// </summary>
        internal static string ShipCargo_Diving_ops {
            get {
                return ResourceManager.GetString("ShipCargo_Diving_ops", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дноуглубительные или подводные операции.
        /// </summary>
        internal static string ShipCargo_Dredging_or_underwater_ops {
            get {
                return ResourceManager.GetString("ShipCargo_Dredging_or_underwater_ops", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Рыболовецкое.
        /// </summary>
        internal static string ShipCargo_Fishing {
            get {
                return ResourceManager.GetString("ShipCargo_Fishing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высокоскоростные корабли, все суда этого типа.
        /// </summary>
        internal static string ShipCargo_High_speed_craft_all_ships_of_this_type {
            get {
                return ResourceManager.GetString("ShipCargo_High_speed_craft_all_ships_of_this_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высокоскоростные корабли, Категория опасности, «А».
        /// </summary>
        internal static string ShipCargo_High_speed_craft_Hazardous_category_A {
            get {
                return ResourceManager.GetString("ShipCargo_High_speed_craft_Hazardous_category_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высокоскоростные корабли, Категория опасности, «B».
        /// </summary>
        internal static string ShipCargo_High_speed_craft_Hazardous_category_B {
            get {
                return ResourceManager.GetString("ShipCargo_High_speed_craft_Hazardous_category_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высокоскоростные корабли, Категория опасности, «C».
        /// </summary>
        internal static string ShipCargo_High_speed_craft_Hazardous_category_C {
            get {
                return ResourceManager.GetString("ShipCargo_High_speed_craft_Hazardous_category_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высокоскоростные корабли, Категория опасности, «D».
        /// </summary>
        internal static string ShipCargo_High_speed_craft_Hazardous_category_D {
            get {
                return ResourceManager.GetString("ShipCargo_High_speed_craft_Hazardous_category_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Высокоскоростные корабли, без дополнительной информации.
        /// </summary>
        internal static string ShipCargo_High_speed_craft_No_additional_information {
            get {
                return ResourceManager.GetString("ShipCargo_High_speed_craft_No_additional_information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Устройства правоохранительных органов.
        /// </summary>
        internal static string ShipCargo_Law_Enforcement {
            get {
                return ResourceManager.GetString("ShipCargo_Law_Enforcement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Судно, перевозящее раненых и больных, которое удовлетворяет требованиям и предписаниям, предложенным Четвертыми женевскими конвенциями 1949 года и Дополнительными протоколами 1977 года к ним, в одном из национально признанных органов управления.
        /// </summary>
        internal static string ShipCargo_Medical_Transport {
            get {
                return ResourceManager.GetString("ShipCargo_Medical_Transport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Военные операции.
        /// </summary>
        internal static string ShipCargo_Military_ops {
            get {
                return ResourceManager.GetString("ShipCargo_Military_ops", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой тип, все суда этого типа.
        /// </summary>
        internal static string ShipCargo_Other_Type_all_ships_of_this_type {
            get {
                return ResourceManager.GetString("ShipCargo_Other_Type_all_ships_of_this_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой тип судна, категория опасности «А».
        /// </summary>
        internal static string ShipCargo_Other_Type_Hazardous_category_A {
            get {
                return ResourceManager.GetString("ShipCargo_Other_Type_Hazardous_category_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой тип судна, категория опасности «B».
        /// </summary>
        internal static string ShipCargo_Other_Type_Hazardous_category_B {
            get {
                return ResourceManager.GetString("ShipCargo_Other_Type_Hazardous_category_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой тип судна, категория опасности «C».
        /// </summary>
        internal static string ShipCargo_Other_Type_Hazardous_category_C {
            get {
                return ResourceManager.GetString("ShipCargo_Other_Type_Hazardous_category_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой тип судна, категория опасности «D».
        /// </summary>
        internal static string ShipCargo_Other_Type_Hazardous_category_D {
            get {
                return ResourceManager.GetString("ShipCargo_Other_Type_Hazardous_category_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой тип, без дополнительной информации.
        /// </summary>
        internal static string ShipCargo_Other_Type_No_additional_information {
            get {
                return ResourceManager.GetString("ShipCargo_Other_Type_No_additional_information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Другой тип, зарезервированный для будущего использования.
        /// </summary>
        internal static string ShipCargo_Other_Type_Reserved_for_future_use1 {
            get {
                return ResourceManager.GetString("ShipCargo_Other_Type_Reserved_for_future_use1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пассажирский, все суда этого типа.
        /// </summary>
        internal static string ShipCargo_Passenger_all_ships_of_this_type {
            get {
                return ResourceManager.GetString("ShipCargo_Passenger_all_ships_of_this_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пассажирское судно, Категория опасности «А».
        /// </summary>
        internal static string ShipCargo_Passenger_Hazardous_category_A {
            get {
                return ResourceManager.GetString("ShipCargo_Passenger_Hazardous_category_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пассажирское судно, Категория опасности «B».
        /// </summary>
        internal static string ShipCargo_Passenger_Hazardous_category_B {
            get {
                return ResourceManager.GetString("ShipCargo_Passenger_Hazardous_category_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пассажирское судно, Категория опасности «C».
        /// </summary>
        internal static string ShipCargo_Passenger_Hazardous_category_C {
            get {
                return ResourceManager.GetString("ShipCargo_Passenger_Hazardous_category_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пассажирское судно, Категория опасности «D».
        /// </summary>
        internal static string ShipCargo_Passenger_Hazardous_category_D {
            get {
                return ResourceManager.GetString("ShipCargo_Passenger_Hazardous_category_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пассажирское судно, без дополнительной информации.
        /// </summary>
        internal static string ShipCargo_Passenger_No_additional_information {
            get {
                return ResourceManager.GetString("ShipCargo_Passenger_No_additional_information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пассажирское судно, зарезервированное для будущего использования.
        /// </summary>
        internal static string ShipCargo_Passenger_Reserved_for_future_use1 {
            get {
                return ResourceManager.GetString("ShipCargo_Passenger_Reserved_for_future_use1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Лоцманский корабль.
        /// </summary>
        internal static string ShipCargo_Pilot_Vessel {
            get {
                return ResourceManager.GetString("ShipCargo_Pilot_Vessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прогулочное судно.
        /// </summary>
        internal static string ShipCargo_Pleasure_Craft {
            get {
                return ResourceManager.GetString("ShipCargo_Pleasure_Craft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Судно портового обслуживания.
        /// </summary>
        internal static string ShipCargo_Port_Tender {
            get {
                return ResourceManager.GetString("ShipCargo_Port_Tender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Парусный.
        /// </summary>
        internal static string ShipCargo_Sailing {
            get {
                return ResourceManager.GetString("ShipCargo_Sailing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Один из портовых службы быстрого реагирования осуществляет поиск и спасение.
        /// </summary>
        internal static string ShipCargo_Search_and_Rescue_vessel {
            get {
                return ResourceManager.GetString("ShipCargo_Search_and_Rescue_vessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корабль в соответствии с Резолюцией РР № 18.
        /// </summary>
        internal static string ShipCargo_Ship_according_to_RR_Resolution_No_18 {
            get {
                return ResourceManager.GetString("ShipCargo_Ship_according_to_RR_Resolution_No_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запасное местное судно.
        /// </summary>
        internal static string ShipCargo_Spare_Local_Vessel {
            get {
                return ResourceManager.GetString("ShipCargo_Spare_Local_Vessel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запасное местное судно....
        /// </summary>
        internal static string ShipCargo_Spare_Local_Vessel1 {
            get {
                return ResourceManager.GetString("ShipCargo_Spare_Local_Vessel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Танкер, все суда этого типа.
        /// </summary>
        internal static string ShipCargo_Tanker_all_ships_of_this_type {
            get {
                return ResourceManager.GetString("ShipCargo_Tanker_all_ships_of_this_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Танкер, Категория опасности «А».
        /// </summary>
        internal static string ShipCargo_Tanker_Hazardous_category_A {
            get {
                return ResourceManager.GetString("ShipCargo_Tanker_Hazardous_category_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Танкер, Категория опасности «B».
        /// </summary>
        internal static string ShipCargo_Tanker_Hazardous_category_B {
            get {
                return ResourceManager.GetString("ShipCargo_Tanker_Hazardous_category_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Танкер, Категория опасности «C».
        /// </summary>
        internal static string ShipCargo_Tanker_Hazardous_category_C {
            get {
                return ResourceManager.GetString("ShipCargo_Tanker_Hazardous_category_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Танкер, Категория опасности «D».
        /// </summary>
        internal static string ShipCargo_Tanker_Hazardous_category_D {
            get {
                return ResourceManager.GetString("ShipCargo_Tanker_Hazardous_category_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Танкер, без дополнительной информации.
        /// </summary>
        internal static string ShipCargo_Tanker_No_additional_information {
            get {
                return ResourceManager.GetString("ShipCargo_Tanker_No_additional_information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Танкер, зарезервированный для будущего использования.
        /// </summary>
        internal static string ShipCargo_Tanker_Reserved_for_future_use1 {
            get {
                return ResourceManager.GetString("ShipCargo_Tanker_Reserved_for_future_use1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Буксировка.
        /// </summary>
        internal static string ShipCargo_Towing {
            get {
                return ResourceManager.GetString("ShipCargo_Towing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Буксировка, длина более чем 200 м или ширина превышает 25 м.
        /// </summary>
        internal static string ShipCargo_Towing_length_exceeds_200m_or_breadth_exceeds_25m {
            get {
                return ResourceManager.GetString("ShipCargo_Towing_length_exceeds_200m_or_breadth_exceeds_25m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Буксир.
        /// </summary>
        internal static string ShipCargo_Tug {
            get {
                return ResourceManager.GetString("ShipCargo_Tug", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не определено (по умолчанию).
        /// </summary>
        internal static string ShipCargo_Undefined {
            get {
                return ResourceManager.GetString("ShipCargo_Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Крыло, корабль в земле, все суда этого типа.
        /// </summary>
        internal static string ShipCargo_Wing_in_ground_all_ships_of_this_type {
            get {
                return ResourceManager.GetString("ShipCargo_Wing_in_ground_all_ships_of_this_type", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Крыло в корабле, Категория опасности «А».
        /// </summary>
        internal static string ShipCargo_Wing_in_ground_Hazardous_category_A {
            get {
                return ResourceManager.GetString("ShipCargo_Wing_in_ground_Hazardous_category_A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Крыло в корабле, Категория опасности «B».
        /// </summary>
        internal static string ShipCargo_Wing_in_ground_Hazardous_category_B {
            get {
                return ResourceManager.GetString("ShipCargo_Wing_in_ground_Hazardous_category_B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Крыло в корабле, Категория опасности «C».
        /// </summary>
        internal static string ShipCargo_Wing_in_ground_Hazardous_category_C {
            get {
                return ResourceManager.GetString("ShipCargo_Wing_in_ground_Hazardous_category_C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Крыло в корабле, Категория опасности «D».
        /// </summary>
        internal static string ShipCargo_Wing_in_ground_Hazardous_category_D {
            get {
                return ResourceManager.GetString("ShipCargo_Wing_in_ground_Hazardous_category_D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на SOG.
        /// </summary>
        internal static string sog_header {
            get {
                return ResourceManager.GetString("sog_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Статус.
        /// </summary>
        internal static string Status_header {
            get {
                return ResourceManager.GetString("Status_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Фильтр скрытия AIS сигналов дальше, чем:.
        /// </summary>
        internal static string t_activate_distance_filter {
            get {
                return ResourceManager.GetString("t_activate_distance_filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на AIS цели в карте.
        /// </summary>
        internal static string t_ais_targets_in_map {
            get {
                return ResourceManager.GetString("t_ais_targets_in_map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цели AIS окне.
        /// </summary>
        internal static string t_ais_window {
            get {
                return ResourceManager.GetString("t_ais_window", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать AIS сигналы в панели.
        /// </summary>
        internal static string T_ALERT_PANEL {
            get {
                return ResourceManager.GetString("T_ALERT_PANEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на По центру карты.
        /// </summary>
        internal static string t_center {
            get {
                return ResourceManager.GetString("t_center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расстояние в настоящее время единиц.
        /// </summary>
        internal static string t_distance_in_current_units {
            get {
                return ResourceManager.GetString("t_distance_in_current_units", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Панель фильтр AIS целей.
        /// </summary>
        internal static string T_FILTER_PANEL {
            get {
                return ResourceManager.GetString("T_FILTER_PANEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на последние сообщения получили возраст (минута).
        /// </summary>
        internal static string t_last_message_age {
            get {
                return ResourceManager.GetString("t_last_message_age", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина AIS цели показать на карте.
        /// </summary>
        internal static string t_length {
            get {
                return ResourceManager.GetString("t_length", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на последние сообщения обновить период (секунды).
        /// </summary>
        internal static string t_message_update {
            get {
                return ResourceManager.GetString("t_message_update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Навигационный статус.
        /// </summary>
        internal static string t_navigational_status {
            get {
                return ResourceManager.GetString("t_navigational_status", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Никогда не удалять.
        /// </summary>
        internal static string t_never_delete {
            get {
                return ResourceManager.GetString("t_never_delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считанный трек панель истории.
        /// </summary>
        internal static string T_PASS_TRACK_PANEL {
            get {
                return ResourceManager.GetString("T_PASS_TRACK_PANEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корабль и груз классификация.
        /// </summary>
        internal static string t_ship_and_cargo_classification {
            get {
                return ResourceManager.GetString("t_ship_and_cargo_classification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать AIS сигналы для заголовка курса над землей вектор.
        /// </summary>
        internal static string t_show_headings {
            get {
                return ResourceManager.GetString("t_show_headings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать метку AIS сигналов на карте.
        /// </summary>
        internal static string t_show_labels {
            get {
                return ResourceManager.GetString("t_show_labels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать следы AIS сигналов.
        /// </summary>
        internal static string t_show_pass_track {
            get {
                return ResourceManager.GetString("t_show_pass_track", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать AIS сигналов для скорости вектор.
        /// </summary>
        internal static string t_show_speed_vectors {
            get {
                return ResourceManager.GetString("t_show_speed_vectors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на AIS трек История отслеживания (в минутах).
        /// </summary>
        internal static string t_track_history_in_minutes {
            get {
                return ResourceManager.GetString("t_track_history_in_minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Масштабировать.
        /// </summary>
        internal static string t_zoom {
            get {
                return ResourceManager.GetString("t_zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Масштаб к выбранному.
        /// </summary>
        internal static string t_zoom_to_selected {
            get {
                return ResourceManager.GetString("t_zoom_to_selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время наибольшего приближения.
        /// </summary>
        internal static string tcpa_header {
            get {
                return ResourceManager.GetString("tcpa_header", resourceCulture);
            }
        }
        
        internal static string title {
            get {
                return ResourceManager.GetString("title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тест AIS сигнал.
        /// </summary>
        internal static string TT_ALERT_PLAYSOUND {
            get {
                return ResourceManager.GetString("TT_ALERT_PLAYSOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать AIS целей в окне диалога.
        /// </summary>
        internal static string TT_SHOW_ALERTS_WINDOW {
            get {
                return ResourceManager.GetString("TT_SHOW_ALERTS_WINDOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип.
        /// </summary>
        internal static string Type_header {
            get {
                return ResourceManager.GetString("Type_header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Имя судна.
        /// </summary>
        internal static string vessel_name_header {
            get {
                return ResourceManager.GetString("vessel_name_header", resourceCulture);
            }
        }
    }
}
