/*
 * Holds one trimmed, non-blank plate number read from a batch upload row.
 */
namespace MockApi.Dto
{
    public class CarRequistDto
    {
        public string PlateNumber { get; set; }
    }
}
