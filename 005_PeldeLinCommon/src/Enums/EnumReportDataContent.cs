namespace PeldeLin.Common.Enums
{
    /// <summary>
    /// Codes are grouped by tens: 1-4 monitored unit, 10-12 graphs, 20 thresholds, 30 audit trail,
    /// 40-44 measures and events, 50-51 device, 70-72 FDCK and 80-81 customer lists. Values 2 and
    /// 42 have no member. AuditTrail (30) and FdckControls (70) carry the same numbers in
    /// EnumReportDataType.
    /// </summary>
    public enum EnumReportDataContent : byte
    {
        /// <summary>
        /// Inconnu
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Configuration de l'unité de surveillance
        /// </summary>
        MonitoredUnitConfig = 1,

        /// <summary>
        /// Equipements / appareils
        /// </summary>
        MonitoredUnitDevices = 3,

        /// <summary>
        /// Métrologie
        /// </summary>
        MonitoredUnitMetrology = 4,

        /// <summary>
        /// Graphique sur période / mesures 
        /// </summary>
        Graph = 10,

        /// <summary>
        /// Graphique 2 / Statistiques de mesures / sur période
        /// </summary>
        GraphMeasuresStats = 11,

        /// <summary>
        /// Graphique 3 / Statistiques d'alarmes / sur période
        /// </summary>
        GraphAlarmStats = 12,

        /// <summary>
        /// Liste des seuils d'alarmes
        /// </summary>
        AlarmThresholdList = 20,

        /// <summary>
        /// Audit trail
        /// </summary>
        AuditTrail = 30,

        /// <summary>
        /// Valeurs numérique des mesures
        /// </summary>
        MeasuresList = 40,

        /// <summary>
        /// Liste des événements
        /// </summary>
        EventsList = 41,

        /// <summary>
        /// Valeurs des mesures / CSV
        /// </summary>
        MeasuresListCsv = 43,
        /// <summary>
        /// Liste des événements / CSV
        /// </summary>
        EventsListCsv = 44,

        /// <summary>
        /// Infos de l'appareil
        /// </summary>
        DeviceInfo = 50,

        /// <summary>
        /// Liste des alarmes techniques
        /// </summary>
        TechnicalAlarms = 51,

        /// <summary>
        /// Liste des contrôles fdck
        /// </summary>
        FdckControls = 70,

        /// <summary>
        /// Résultats des contrôles FDCK
        /// </summary>
        FdckChecklistResult = 71,

        /// <summary>
        /// Résultats détaillés des contrôles FDCK
        /// </summary>
        FdckChecklistResultDetails = 72,

        /// <summary>
        /// Liste des utilisateurs
        /// </summary>
        CustomerUsers = 80,

        /// <summary>
        /// Liste des cascades
        /// </summary>
        CustomerCascades = 81
    }
}
