namespace JalsaLia.UserAdmin
{
    /// <summary>
    /// Rechte der Benutzer
    /// Wert muß bitcodiert sein
    /// </summary>
    public enum USER_RIGHTS : long
    {
        // allgemeine Benutzerrechte
        /// <summary>
        /// alle gängigen Geräte-Informationen ansehen
        /// </summary>
        VIEW = 1,

        /// <summary>
        /// Anzeigewert setzen
        /// </summary>
        SET_CHECKVALUE = 2,

        /// <summary>
        /// Ende AUTH-Modus
        /// </summary>
        SET_AUTHEND = 4,

        /// <summary>
        /// Notausrückstellung
        /// </summary>
        SET_RESET_LATCH = 8,

        /// <summary>
        /// Gerät resetieren
        /// </summary>
        SET_RESET_DEVICE = 16,

        /// <summary>
        /// Kaltstartzähler zurücksetzen
        /// </summary>
        SET_RESET_COLD_STARTS = 32,

        /// <summary>
        /// nicht benutzt
        /// </summary>
        SET_NOT_USED_1 = 64,

        /// <summary>
        /// Proof Test (nur UD)
        /// </summary>
        SET_PROOF_TEST = 128,

        /// <summary>
        /// Drehrichtung zurücksetzen
        /// </summary>
        SET_RESET_DIR_OF_ROT = 256,

        /// <summary>
        /// Maximalgverschwindigkeit zurücksetzen
        /// </summary>
        SET_RESET_MAX_SPEED = 512,

        /// <summary>
        /// Gerätepasswort ändern
        /// </summary>
        SET_DEVICE_PWD_CHANGE = 1024,

        // KONFIGURATIONS-SPEZIFISCHE RECHTE :

        /// <summary>
        /// Konfiguration ansehen
        /// </summary>
        CONF_VIEW = 2048,

        /// <summary>
        /// Konfiguration senden
        /// </summary>
        CONF_SEND = 4096,

        /// <summary>
        /// allg.EInstellungen ändern
        /// </summary>
        CONF_EDIT_BASE_SETTINGS = 8192,

        /// <summary>
        /// Sensorenstellungen ändern
        /// </summary>
        CONF_EDIT_SENSORS = 16384,
        
        /// <summary>
        /// Analogausgänge ändern
        /// </summary>
        CONF_EDIT_ANALOG_OUTPUTS = 32768,

        /// <summary>
        /// Digitalausgänge ändern
        /// </summary>
        CONF_EDIT_DIGITAL_OUTPUTS = 65536,

        /// <summary>
        /// Anzeige- und Grenzwerte sowie Timer ändern
        /// </summary>
        CONF_EDIT_CHECK_VALUES = 131072,

        // Sonstiges :

        CONF_EDIT_COM_VALUES = 8388608,


        /// <summary>
        /// Flag für Benutzer: Passwort bei nächstem Login ändern/nicht ändern
        /// </summary>
        FLAG_CHANGE_PWD_NEXT_TIME = 262144,

        /// <summary>
        /// Flag für Benutzer: Passwort änderbar/nicht änderbar
        /// </summary>
        FLAG_USER_IS_NOT_CHANGABLE = 524288,


        // ADMIN RECHTE :

        /// <summary>
        /// aktuell angemeldeter Benutzer: Benutzerrechte ansehen
        /// </summary>
        ADM_VIEW_RIGHTS = 1048576,

        /// <summary>
        /// aktuell angemeldeter Benutzer: Benutzerrechte ändern
        /// </summary>
        ADM_EDIT_RIGHTS = 2097152,

        /// <summary>
        /// aktuell angemeldeter Benutzer: Benutzerliste ändern
        /// (Benutzer anlegen/löschen/Passwort ändern)
        /// </summary>
        ADM_EDIT_USER = 4194304,

        // Namen, unter denen die Programme die Rechte lesen :

        /// <summary>
        /// gespeicherte Geräte-Passwörter des Benutzers verwenden
        /// </summary>
        View_Spezial = SET_DEVICE_PWD_CHANGE,

        /// <summary>
        /// Benutzer anlegen und löschen
        /// </summary>
        UserAdmin = ADM_EDIT_USER,

        // Namen, unter denen das DOPS-Plugin die Rechte liest :

        /// <summary>
        /// Ende AUTH-Modus
        /// </summary>
        SET_UID = SET_AUTHEND,

        /// <summary>
        /// Triggerschwellen automatisch ermitteln (Sensoreinstellung)
        /// </summary>
        SET_AUTO = CONF_EDIT_SENSORS,

        /// <summary>
        /// Testwerte (Prüfwerte) aktivieren
        /// </summary>
        SET_FREQ = SET_CHECKVALUE,

        /// <summary>
        /// Testwerte (Prüfwerte) aktivieren, aus der Konfigurationsansicht
        /// </summary>
        parameterize_basic = SET_CHECKVALUE,

        SET_PROOF = SET_PROOF_TEST,

        RST_CNT = SET_RESET_COLD_STARTS,

        RST_LATCH = SET_RESET_LATCH,

        RST_DIR = SET_RESET_DIR_OF_ROT,

        RST_MAX_SPEED = SET_RESET_MAX_SPEED,

        CHG_PSWD = SET_DEVICE_PWD_CHANGE,

        CHG_COMP = CONF_EDIT_COM_VALUES,

        /// <summary>
        /// Konfiguration ansehen (Empfangen, Initialisieren, Drucken, Konfigurationsansicht)
        /// </summary>
        R_CNFG = CONF_VIEW,

        R1 = CONF_VIEW,

        DOPS200 = CONF_VIEW,

        /// <summary>
        /// Konfiguration senden
        /// </summary>
        S_CNFG = CONF_SEND,

        SENDDATA = CONF_SEND,

        parameterize_metrolog_instrument = CONF_SEND,

        /// <summary>
        /// Info-Seite und Grundeinstellungen ändern
        /// </summary>
        READ = CONF_EDIT_BASE_SETTINGS,

        /// <summary>
        /// Sensoreingänge ändern
        /// </summary>
        MODE_8 = CONF_EDIT_SENSORS,

        /// <summary>
        /// Analogausgänge ändern
        /// </summary>
        MODE_9 = CONF_EDIT_ANALOG_OUTPUTS,

        /// <summary>
        /// Digitalausgänge ändern
        /// </summary>
        MODE_10 = CONF_EDIT_DIGITAL_OUTPUTS,

        /// <summary>
        /// Prüfwerte ändern
        /// </summary>
        MODE_11 = CONF_EDIT_CHECK_VALUES,

    }
}
