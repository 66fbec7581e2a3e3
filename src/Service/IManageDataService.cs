/*
 * Defines async resolution of plate or person request batches into vehicle or person records.
 */
using MockApi.Dto;

namespace MockApi.Service
{
    public interface IManageDataService
    {

        Task<IEnumerable<VehiclePlateDto>> GetCarsInfoAsync(IEnumerable<CarRequistDto> carRequests);
        Task<IEnumerable<PersonInfoDto>> GetYaqeenPersonalInfoBatchAsync(IEnumerable<PersonalInfoRequestDto> requests);

    }
}
