using System;

namespace MELTELIO.SCADA.Client.Protocol
{
    public enum CtrlVal : byte
    {
        Start = 0,
        Stop = 1,
        QuickStart = 2
    }

    /// <summary>
    /// Key values are multiples of 16, so they take only the upper four bits of the byte.
    /// </summary>
    public enum KeyCode : byte
    {
        NoKey = 0,
        KeyLeftItem = 16,
        KeyRightItem = 32,
        KeyLeftRightItem = 48,
        KeyDownValue = 64,
        KeyUpValue = 80,
        KeyDownUpValue = 96,
        KeyEnter = 112,
        KeyExit = 128
    }

    /// <summary>
    /// Flag enums: values may be combined, so test bits with HasFlag or a mask, not with equality.
    /// </summary>
    [Flags]
    public enum PlantDevControlActionIceAccWarn : ushort
    {
        ScadaControlled = 8
    }

    [Flags]
    public enum PlantDevControlActionRbh : ushort
    {
        AutomaticHeatingSuppressed = 2,
        ManualHeatingScada = 8,
        PresetHeatingDuration = 128
    }

    [Flags]
    public enum PlantDevCtrlModeRbh : ushort
    {
        Automatic = 1,
        AutomaticSuppressed = 2,
        ManualWec = 4,
        ManualScada = 8
    }

    [Flags]
    public enum PlantDevStatusIceAccWarn : byte
    {
        IceAccDetPowerCurve = 1,
        IceAccDetPreventive = 2,
        IceAccDetSensor = 4,
        ControlScada = 8,
        IceAccDetSuperior = 16
    }

    [Flags]
    public enum PlantDevStatusRbh : ushort
    {
        AutomaticHeatingAllowed = 1,
        AutomaticHeatingSuppressed = 2,
        ManualHeatingWec = 4,
        ManualHeatingScada = 8,
        AutomaticHeatingWecStopped = 16,
        AutomaticHeatingWecInOperation = 32,
        PreventiveHeating = 64,
        ManualHeatingScadaWecStopped = 128,
        ManualHeatingScadaWecInOperation = 256,
        /// <summary>
        /// Undefined1 and Undefined2 keep their bit positions so the other flags stay where they
        /// are.
        /// </summary>
        Undefined1 = 512,
        NoPowerConsAvail = 1024,
        HeatingFaulty = 2048,
        HeatingAllowedWecInOperation = 4096,
        PreventiveHeatingAllowed = 8192,
        Undefined2 = 16384,
        HeatingInstalled = 32768
    }

    public enum StopExtern
    {
        IceAccretionDetection = 0,
        Shadow = 1,
        AnimalProtection = 2
    }

    /// <summary>
    /// Files of the process classes that a download asks for with an extra byte (the group, 0);
    /// the number of the availability file is not given in the sources.
    /// </summary>
    public enum ProcTypeCommunication : byte
    {
        AVAILABILITY = 36
    }

    public enum evtType : byte
    {
        Status = 0,
        Info = 1
    }

    /// <summary>
    /// Data type Number of message part.
    /// </summary>
    public enum DataType : byte
    {
        /// <summary>
        /// Signed char
        /// </summary>
        SByte = 0,
        /// <summary>
        /// Unsigned char
        /// </summary>
        Byte = 1,
        /// <summary>
        /// signed short
        /// </summary>
        Int16 = 2,
        /// <summary>
        /// unsigned short
        /// </summary>
        UInt16 = 3,
        /// <summary>
        /// signed Long
        /// </summary>
        Int32 = 4,
        /// <summary>
        /// unsigned Long
        /// </summary>
        UInt32 = 5
    }

    [System.Flags()]
    public enum ErrorNavLightCtrl : byte
    {
        MeasuredValAcq = 64,
        Communication = 128
    }

    public enum Iec61400Mapping : ushort
    {
        Off = 0,
        Iec60870_5104 = 1
    }

    public enum TypeOpc : byte
    {
        DCOM = 235,
        XML = 236
    }

    public enum View : byte
    {
        Plants = 0,
        Average = 1,
        Details = 2
    }
}
