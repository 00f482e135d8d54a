using System;

namespace MELTELIO.SCADA.Commons.File
{
    /// <summary>
    /// Toleranzen für Formatfehler in DBF Dateien.
    /// </summary>
    [Flags]
    public enum DBaseFormatTolerance
    {
        /// <summary>
        /// Es sind keine Toleranzen für Formatfehler zugelassen.
        /// </summary>
        NoFaultsAllowed = 0,
        /// <summary>
        /// Ignoriert zusätzliche Datenbytes der DBF Datei die sich hinter 
        /// dem EOF Byte befinden. Beim erstellen einer DBF Datei wird zwar in der Regel das EOF Byte 
        /// benutzt (Ausnahme modifizierung mit einenm EditTool) aber es gibt Fälle (zum Benutzung einer 
        /// Datei mit mehreren Beteiligten) in denen wird bei manchen Programmen das EOF Byte ersetzt 
        /// und das Byte wird an das ende der Datei geschrieben. (Zum Zeitpunkt des schreibens der 
        /// Datei wird die Headerlänge nicht angepasst). 
        /// Die Enum erlaubt dieses Verhalten.
        /// </summary>
        IgnoreBytesAfterEof = 1,
        /// <summary>
        /// Die Namen der Spalten werden so interprätiert das Groß-Klein Schreibung keine Rolle spielt.
        /// Ab DBF Version 4 wird von manchen Programmen dieses Verhalten gewünscht.
        /// (Auch eine manuelle ändertung der DBF Datei per HexEditor wird dadurch erlaubt.)
        /// </summary>
        IgnoreColumnNameCaseSensivity = (1 << 1),
        /// <summary>
        /// Mittlere Toleranz: Datenbytes hinter dem EOF Byte werden ignoriert.
        /// </summary>
        Medium = IgnoreBytesAfterEof,
        /// <summary>
        /// Toleranz für Dateien von xBase Programmen: Datenbytes hinter dem EOF Byte und die
        /// Groß-Klein Schreibung der Spaltennamen werden ignoriert.
        /// </summary>
        Xbase = IgnoreBytesAfterEof | IgnoreColumnNameCaseSensivity,
    }
}
