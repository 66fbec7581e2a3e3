/*
 * Returns fixed vehicle registration records from an in-memory table keyed by plate text, and
 * falls back to the "default" record for any plate not listed.
 */
using MockApi.Dto;

namespace MockApi.Service;

public static class VehiclePlateMockData
{
    /// <summary>
    /// Each key is Arabic letters and a four-digit number separated by single spaces, compared
    /// ordinally. A plate written with different spacing or with other digit characters therefore
    /// falls back to default. The default entry has LogId 0, while the listed plates use 1 to 3.
    /// </summary>
    private static readonly Dictionary<string, VehiclePlateDto> _mockData = new()
    {
        ["أ ب ج 1234"] =new VehiclePlateDto
        {
            SequenceNumber = 511337410L,
            RegIssueDate = "02-01-1437",
            RegExpiryHDate = "02-01-1449",
            VehicleMaker = "هونداي",
            VehicleModel = "اكسنت",
            ModelYear = 2016,
            MajorColor = "أبيض",
            RegPlace = "الخدمات الإلكترونية",
            LegalStatus = true,
            OwnerId = 2538113453L,
            LogId = 1
        },
        ["د و س 5678"]= new VehiclePlateDto
        {
            SequenceNumber = 622445789L,
            RegIssueDate = "15-03-1438",
            RegExpiryHDate = "15-03-1450",
            VehicleMaker = "تويوتا",
            VehicleModel = "كورولا",
            ModelYear = 2018,
            MajorColor = "فضي",
            RegPlace = "الرياض",
            LegalStatus = true,
            OwnerId = 3456789123L,
            LogId = 2
        },
        ["هـ ن ع 9012"]= new VehiclePlateDto
        {
            SequenceNumber = 734512698L,
            RegIssueDate = "10-07-1440",
            RegExpiryHDate = "10-07-1452",
            VehicleMaker = "شيفروليه",
            VehicleModel = "تاهو",
            ModelYear = 2020,
            MajorColor = "أسود",
            RegPlace = "جدة",
            LegalStatus = false,
            OwnerId = 9876543210L,
            LogId = 3
        },
        ["default"]= new VehiclePlateDto
        {
            SequenceNumber = 400000000L,
            RegIssueDate = "01-01-1435",
            RegExpiryHDate = "01-01-1447",
            VehicleMaker = "فورد",
            VehicleModel = "فوكس",
            ModelYear = 2015,
            MajorColor = "أحمر",
            RegPlace = "مكة المكرمة",
            LegalStatus = true,
            OwnerId = 1111111111L,
            LogId = 0
        }
    };

    public static VehiclePlateDto GetByPlate(string plate)
    {
        // As in PersonInfoMockData, a null plate throws ArgumentNullException from TryGetValue.
        // Removing the "default" key would make every miss throw KeyNotFoundException.
        return _mockData.TryGetValue(plate, out var value) ? value : _mockData["default"]; 
    }
}
