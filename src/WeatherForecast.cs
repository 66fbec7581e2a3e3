/*
 * Holds one day's forecast, deriving Fahrenheit from the stored Celsius value.
 */
namespace MockApi;

public class WeatherForecast
{
    public DateOnly Date { get; set; }

    public int TemperatureC { get; set; }

    public int TemperatureF => 32 + (int)(TemperatureC / 0.5556);

    public string? Summary { get; set; }
}
