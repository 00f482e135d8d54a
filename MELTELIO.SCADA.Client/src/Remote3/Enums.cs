/*
 * Collects the enums used by the remote client: plant groups, text types, configuration bit
 * positions, map providers, control modes, update intervals and views.
 */
namespace MELTELIO.SCADA.Client.Remote3
{
    /// <summary>
    /// Starts at 1, so default(PlantGroup), which is 0, has no named member.
    /// </summary>
    public enum PlantGroup : byte
    {
        Wec = 1,
        Wec2 = 2,
        Sensor = 3,
        OtherConv = 4,
        Control = 5,
        MeteoMeasu = 6,
        Actuator = 7
    }

    public enum TextType
    {
        iString = 0,
        iInteger = 1,
        iDouble = 2
    }

    /// <summary>
    /// Bits come in groups of eight: MPU1 is 0 to 7, MPU2 is 8 to 15, IO is 16 to 23, the MPU DIP
    /// switches are 24 to 31 and the IO DIP switches are 32 to 39. Value / 8 gives the group and
    /// value % 8 the position, so IO_BIT_3 = 19 is group 2, position 3. UNDEF = 40 lies outside
    /// every group.
    /// </summary>
    public enum cfgBit
    {
        MPU1_BIT_0 = 0,
        MPU1_BIT_1 = 1,
        MPU1_BIT_2 = 2,
        MPU1_BIT_3 = 3,
        MPU1_BIT_4 = 4,
        MPU1_BIT_5 = 5,
        MPU1_BIT_6 = 6,
        MPU1_BIT_7 = 7,
        MPU2_BIT_0 = 8,
        MPU2_BIT_1 = 9,
        MPU2_BIT_2 = 10,
        MPU2_BIT_3 = 11,
        MPU2_BIT_4 = 12,
        MPU2_BIT_5 = 13,
        MPU2_BIT_6 = 14,
        MPU2_BIT_7 = 15,
        IO_BIT_0 = 16,
        IO_BIT_1 = 17,
        IO_BIT_2 = 18,
        IO_BIT_3 = 19,
        IO_BIT_4 = 20,
        IO_BIT_5 = 21,
        IO_BIT_6 = 22,
        IO_BIT_7 = 23,
        DIP_MPU_S1 = 24,
        DIP_MPU_S2 = 25,
        DIP_MPU_S3 = 26,
        DIP_MPU_S4 = 27,
        DIP_MPU_S5 = 28,
        DIP_MPU_S6 = 29,
        DIP_MPU_S7 = 30,
        DIP_MPU_S8 = 31,
        DIP_IO_S1 = 32,
        DIP_IO_S2 = 33,
        DIP_IO_S3 = 34,
        DIP_IO_S4 = 35,
        DIP_IO_S5 = 36,
        DIP_IO_S6 = 37,
        DIP_IO_S7 = 38,
        DIP_IO_S8 = 39,
        UNDEF = 40
    }

    public enum mapProvider
    {
        OpenStreetMap = 0,
        BingMaps = 1,
        /// <summary>
        /// 255 marks the undefined provider and sits apart from the real ones.
        /// </summary>
        Undefined = 255
    }

    /// <summary>
    /// The values are not contiguous. Numbers such as 5 to 100, 103, 111 to 115 and 117 to 130 have
    /// no name, so a raw value cast to this type may match no member.
    /// </summary>
    public enum rtuCtrlIfPMode
    {
        Off = 0,
        OLC = 1,
        CLC = 2,
        P_FromU_OLC = 3,
        P_FromU_CLC = 4,
        PEqual100Percent = 101,
        PCtrl = 102,
        P_F_CtrlType1 = 104,
        P_F_CtrlType2 = 105,
        P_F_CtrlType3 = 106,
        P_F_CtrlType3b = 107,
        P_F_CtrlType4 = 108,
        P_F_CtrlType4_OL = 109,
        P_F_CtrlType5 = 110,
        P_OLC = 116,
        DevPCtrl1 = 131,
        DevPCtrl2 = 132
    }

    /// <summary>
    /// The gaps include 17 to 100, 110, 111 and 121 to 130, so an unnamed value can appear after a
    /// cast.
    /// </summary>
    public enum rtuCtrlIfQMode
    {
        Off = 0,
        Q_P_OLC = 1,
        Q_OLC = 2,
        Q_P_CLC = 3,
        Q_CLC = 4,
        Q_P_FromP_CLC = 5,
        Q_FromU_CLC = 6,
        Q_P_FromU_CLC = 7,
        Q_P_FromP_OLC = 8,
        Q_FromU_OLC = 9,
        Q_P_FromU_OLC = 10,
        Q_FromP_OLC = 11,
        Q_FromP_CLC = 12,
        Q_P_And_Q_OL = 13,
        Q_P_OL_FromQ_OL = 14,
        Q_OLDef = 15,
        Q_FromU_CL2 = 16,
        VoltageCtrl = 101,
        VCWithLDC = 102,
        VDroopControl1_FromU = 103,
        VCAdditionalQ = 104,
        QCtrl = 105,
        PhiCtrl = 106,
        VDroopControl2_FromQ = 107,
        VDroopControl3_FromU = 108,
        VCAutomaticQ = 109,
        VoltageSubMode1 = 112,
        VoltageLevelM = 113,
        Q_FromP_CurveCtrl = 114,
        PhiCtrl_OL = 115,
        Q_OLC2 = 116,
        CosPhi_FromP_CurveCtrl = 117,
        CosPhi_FromU_CurveCtrl = 118,
        Q_FromU_CurveCtrl = 119,
        Q_CtrlAnd_Q_FromU_Slope = 120,
        DevQCtrl1 = 131,
        DevQCtrl2 = 132
    }

    public enum updateCheck
    {
        Day = 0,
        Month = 1,
        /// <summary>
        /// 255 marks "never", apart from the interval values.
        /// </summary>
        Never = 255
    }

    /// <summary>
    /// This lowercase view lives in Client.Remote3 and is separate from the Protocol View enum,
    /// which has other members.
    /// </summary>
    public enum view : byte
    {
        Wecs = 0,
        GeoView = 1,
        Location = 2
    }
}
