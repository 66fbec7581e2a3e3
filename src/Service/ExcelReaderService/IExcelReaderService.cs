/*
 * Defines how a workbook stream becomes a list of plate or person requests; both calls accept
 * cancellation.
 */
using MockApi.Dto;

namespace MockApi.Service.ExcelReaderService
{
    public interface IExcelReaderService
    {
        Task<IReadOnlyList<CarRequistDto>> ReadPlatesAsync(Stream excelStream, CancellationToken ct = default);
        Task<IReadOnlyList<PersonalInfoRequestDto>> ReadPersonsAsync(Stream excelStream, CancellationToken ct = default);
    }
}
