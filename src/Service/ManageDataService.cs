/*
 * Answers batch lookups for vehicles and people from in-memory mock data. Each public method
 * filters its input, runs one lookup per remaining item concurrently with Task.WhenAll, and
 * returns only items whose lookup reported success, so failed items drop out instead of failing
 * the whole batch.
 */
using MockApi.Dto;

namespace MockApi.Service;

public class ManageDataService : IManageDataService
{
    public async Task<IEnumerable<VehiclePlateDto>> GetCarsInfoAsync(IEnumerable<CarRequistDto> carRequests)
    {
        // Null requests and blank plates are dropped and plates are trimmed, so " ABC " and "ABC"
        // both look up "ABC"; duplicate plates are kept.
        var plates = carRequests
            .Select(r => r?.PlateNumber?.Trim())
            .Where(p => !string.IsNullOrWhiteSpace(p))
            .ToList();

        var tasks = plates.Select(GetSingleCarInfoSafeAsync).ToList();
        var results = await Task.WhenAll(tasks);

        return results.Where(r => r.ok).Select(r => r.data).ToList();
    }

    public async Task<IEnumerable<PersonInfoDto>> GetYaqeenPersonalInfoBatchAsync(
        IEnumerable<PersonalInfoRequestDto> requests)
    {
        // Requests missing either field are skipped, and repeats of the same IdNumber and
        // DateOfBirth pair collapse to the first, so each pair is looked up once.
        var distinctRequests = requests
            .Where(r => !string.IsNullOrWhiteSpace(r?.IdNumber) && !string.IsNullOrWhiteSpace(r?.DateOfBirth))
            .GroupBy(r => new { r.IdNumber, r.DateOfBirth })
            .Select(g => g.First())
            .ToList();

        var tasks = distinctRequests.Select(GetSinglePersonalInfoSafeAsync).ToList();
        var results = await Task.WhenAll(tasks);

        return results
            .Where(r => r.ok)
            .Select(r => r.data!)
            .ToList();
    }

    /// <summary>
    /// Exceptions from the lookup become an ok=false tuple, so one bad plate cannot fault
    /// Task.WhenAll.
    /// </summary>
    private Task<(bool ok, string plate, VehiclePlateDto? data)> GetSingleCarInfoSafeAsync(string plateNumber)
    {
        try
        {
            var vehicleInfo = VehiclePlateMockData.GetByPlate(plateNumber);

            return Task.FromResult((true, plateNumber, vehicleInfo));
        }
        catch
        {
            return Task.FromResult((false, plateNumber, (VehiclePlateDto?)null));
        }
    }

    private async Task<(bool ok, string idNumber, string dateOfBirth, PersonInfoDto? data, string? error)>
        GetSinglePersonalInfoSafeAsync(PersonalInfoRequestDto dto)
    {
        var id = dto.IdNumber;
        var dob = dto.DateOfBirth;

        try
        {
            var info = PersonInfoMockData.GetById(id);
            if (info == null)
            {
                return (false, id, dob, null, "Empty response from Yaqeen.");
            }

            // Only a status of exactly "1" counts as success; any other value, null included,
            // becomes a failure.
            if (info.SecurityStatus != "1")
            {
                return (false, id, dob, null, "Security status not clear.");
            }

            return (true, id, dob, info, null);
        }
        catch (Exception ex)
        {
            return (false, id, dob, null, ex.Message);
        }

    }
}
