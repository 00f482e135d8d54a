namespace MELTELIO.SCADA.RemoteCom.Service
{
	/// <summary>
	/// Time resolution of a date sent to the server and interval of aggregations and availabilities.
	/// </summary>
	public enum Intervals
	{
		Second,
		Minute,
		TenMinutes,
		QuarterHour,
		Hour,
		Day,
		Week,
		Month,
		Year
	}
}
