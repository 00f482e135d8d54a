/*
 * Byte source codes in which 0 is Without, 1 to 7 are the plant-side sources and 101 to 106 are
 * the Meteo sources.
 */
namespace MELTELIO.SCADA.RemoteCom.Dto
{
	public enum SensorSourceBatProtection:byte
	{
		Without = 0,
		WindSpeed = 1,
		NacellePosition = 2,
		Rain = 3,
		Visibility = 4,
		Illumination = 5,
		TemperatureNacelle = 6,
		TemperatureGround = 7,
		MeteoWindSpeed=101,
		MeteoWindDirection=102,
		MeteoTemperature=103,
		MeteoAirHumidity=104,
		MeteoRain=105,
		MeteoSolarIrrad=106,
	}
}
