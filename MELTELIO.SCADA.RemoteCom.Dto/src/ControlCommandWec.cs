namespace MELTELIO.SCADA.RemoteCom.Dto
{
    /// <summary>
    /// Stored as a byte. Members are numbered by their order from zero, so inserting a member
    /// shifts every later value.
    /// </summary>
    public enum ControlCommandWec:byte
    {
        /// <summary>
        /// Startup with E-Site-Time
        /// </summary>
        Start = 0,

        /// <summary>
        /// Quick startup ignoring deadtime
        /// </summary>
        StartQuick,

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
        /// Shutdown in 60 °-Position with gradual brake ice or frost
        /// </summary>
        Stop60DegreeIceAccretionDetection,
        
        /// <summary>
        /// Rotor Feather in 60°-Position with gradual brake shadow mode
        /// </summary>
        Stop60DegreeModeShadow,

        /// <summary>
        /// Rotor shutdown in 60°-Position with soft brake
        /// </summary>
        Stop60DegreeAnimalProtection,

        /// <summary>
        /// Rotor shutdown in 90°-Position with soft brake
        /// </summary>
        Stop90DegreeAnimalProtection,
        
        /// <summary>
        /// Rotor shutdown in 60°-Position with soft brake
        /// </summary>
        Stop60DegreeBatProtection,

        /// <summary>
        /// Rotor shutdown in 90°-Position with soft brake
        /// </summary>
        Stop90DegreeBatProtection,

        /// <summary>
        /// Rotor shutdown in 60°-Position with soft brake
        /// </summary>
        Stop60DegreeBirdProtection,

        /// <summary>
        /// Rotor shutdown in 90°-Position with soft brake
        /// </summary>
        Stop90DegreeBirdProtection,
    }
}
