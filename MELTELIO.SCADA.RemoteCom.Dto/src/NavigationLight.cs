namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Navigation light sensor state of one plant.
    /// </summary>
    public class NavigationLight
    {
        public NavigationLight()
        {
            // The control state is created here because its setter is private, so NavLightCtrl is
            // never null for an instance built through this constructor.
            NavLightCtrl = new NavigationLightCtrl();
        }

        /// <summary>
        /// ID of the corresponding plant
        /// </summary>
        public byte IdDevice { get; set; }

        /// <summary>
        /// Defines whether the corresponding data point is initialized
        /// </summary>
        public bool IsValueInit { get; set; }

        /// <summary>
        /// Illumination level
        /// </summary>
        public byte IlluminationInst { get; set; }

        /// <summary>
        /// Illumination level quality parameter
        /// </summary>
        public byte IlluminationQual { get; set; }

        /// <summary>
        /// Number of illumination sampling errors
        /// </summary>
        public byte IlluminationErrorCnt { get; set; }

        /// <summary>
        /// Visibility level
        /// </summary>
        public byte VisibilityInst { get; set; }

        /// <summary>
        /// Visibility level quality parameter
        /// </summary>
        public byte VisibilityQual { get; set; }
        
        /// <summary>
        /// Number of visibility level samples
        /// </summary>
        public byte VisibilitySampleCnt { get; set; }

        /// <summary>
        /// Visibility level (measured)
        /// </summary>
        public double VisibilityValue { get; set; }

        /// <summary>
        /// Navigation light control state
        /// </summary>
        public NavigationLightCtrl NavLightCtrl { get; private set; }
    }

    /// <summary>
    /// Error bitmasks and averaged values of day/night and mode switching.
    /// </summary>
    public class NavigationLightCtrl
    {
        public NavigationLightCtrl()
        {
        }

        /// <summary>
        /// Error bitmask of day / night switching (NavLightCtrl.Illum)
        /// </summary>
        public byte BitMaskNavLightCtrlIllum { get; set; }

        /// <summary>
        /// Error bitmask of mode switching (NavLightCtrl.Visibility)
        /// </summary>
        public byte BitMaskNavLightCtrlVisibility { get; set; }

        /// <summary>
        /// Averaged luminous intensity
        /// </summary>
        public double IlluminationAvg { get; set; }

        /// <summary>
        /// Averaged visibility level
        /// </summary>
        public double VisibilityAvg { get; set; }

        /// <summary>
        /// Error bit mask of day / night switching (NavLightCtrl.Illum)
        /// </summary>
        public ErrorNavLightCtrl? ErrorNavLightCtrlIllum
        {
            // This is recomputed from the bitmask on every read; it is null when the mask is 0xFF.
            get
            {
                return GetErrorNavLightCtrl(BitMaskNavLightCtrlIllum);
            }
        }

        /// <summary>
        /// Error bit mask of mode switching (NavLightCtrl.Visibility)
        /// </summary>
        public ErrorNavLightCtrl? ErrorNavLightCtrlVisibility
        {
            // The same decoding as the illumination error, applied to the visibility bitmask.
            get
            {
                return GetErrorNavLightCtrl(BitMaskNavLightCtrlVisibility);
            }
        }
        
        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <param name="bitMaskErrorNavLightCtrl">Error bitmask.</param>
        /// <returns>ErrorNavLightCtrl.</returns>
        public static ErrorNavLightCtrl? GetErrorNavLightCtrl(byte bitMaskErrorNavLightCtrl)
        {
            // Starts as null, so the uninitialised value 0xFF yields no code at all instead of an
            // error value.
            ErrorNavLightCtrl? result = null;

            // The value 0xFF means that the corresponding data point is
            // not initialized (no code).
            // This may happen if the plant is not equipped with the 
            // according illuminment or visibility sensor.
            if (bitMaskErrorNavLightCtrl != 0xFF)
            {
                // Exclude bitmask of period (bit 0)
                result = (ErrorNavLightCtrl)(byte)(bitMaskErrorNavLightCtrl & 0xFE);
            }

            // Example: mask 0x05 gives 0x04 once bit 0 is masked off, and 0x01 gives 0. A mask of
            // 0xFE gives 0xFE, which is not the uninitialised case. The result may name no defined
            // ErrorNavLightCtrl member.
            return result;
        }
    }

    /// <summary>
    /// Adds the manual test cycle count to the control state.
    /// </summary>
    public class NavigationLightManualTest : NavigationLightCtrl
    {
        /// <summary>
        /// Number of execution manual test for lamp identification
        /// </summary>
        public byte CountCycles { get; set; }
    }
}
