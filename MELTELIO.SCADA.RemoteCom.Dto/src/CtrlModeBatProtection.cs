namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// This enum has its own numbering, which differs from ControlCommandWec from Stop60Degree on;
    /// values must not be cast directly between the two.
    /// </summary>
    public enum CtrlModeBatProtection
    {
        /// <summary>
        /// Startup with E-Site-Time
        /// </summary>
        Start = 0,

        /// <summary>
        /// Shutdown in 60 °-Position with gradual brake
        /// </summary>
        Stop60Degree,

        /// <summary>
        /// Rotor in 90°-Position with gradual brake
        /// </summary>
        Stop90Degree,

        /// <summary>
        /// Rotor shutdown in 60°-Position with gradual brake transition
        /// </summary>
        Stop60DegreeGradient,

        /// <summary>
        /// Rotor shutdown in 90°-Position with gradual brake
        /// </summary>
        Stop90DegreeGradient,

        /// <summary>
        /// Rotor shutdown in 60°-Position with soft brake
        /// </summary>
        Stop60DegreeAnimalProtection,

        /// <summary>
        /// Rotor shutdown in 90°-Position with soft brake
        /// </summary>
        Stop90DegreeAnimalProtection
    }
}
