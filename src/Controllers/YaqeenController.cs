/*
 * Answers identity and vehicle queries under api/yaqeenws with canned data. The single-item
 * endpoints work in one of three ways: some switch over hard-coded ID values, some return one
 * fixed record, and the V2 endpoints delegate to the PersonInfoMockData and VehiclePlateMockData
 * lookups, where a null lookup becomes 404. The two batch endpoints take an uploaded spreadsheet
 * and have IExcelReaderService turn its rows into request DTOs. They then hand the whole list to
 * IManageDataService and return its result. The injected services are used only by the batch
 * endpoints.
 */
using Microsoft.AspNetCore.Mvc;
using MockApi.Dto;
using MockApi.Service;
using MockApi.Service.ExcelReaderService;

namespace MockApi.Controllers
{
    /// <summary>
    /// Yaqeen Web Service Controller
    /// Provides endpoints for retrieving Yaqeen (National ID) information
    /// </summary>
    [ApiController]
    [Route("api/yaqeenws")]
    public class YaqeenController : ControllerBase
    {
        /// <summary>
        /// Parses an uploaded workbook into plate or person request lists for the two batch
        /// endpoints.
        /// </summary>
        private readonly IExcelReaderService _readerService;
        /// <summary>
        /// Turns the parsed request lists into result records, which the batch endpoints return
        /// without change.
        /// </summary>
        private readonly IManageDataService _manageDataService;
        public YaqeenController(IExcelReaderService readerService,
                              IManageDataService manageDataService)
        {
            _readerService = readerService;
            _manageDataService = manageDataService;
        }
        /// <summary>
        /// Get person information with security status
        /// </summary>
        /// <param name="idNumber">National ID number</param>
        /// <param name="dateOfBirth">Date of birth (OPTIONAL)</param>
        /// <returns>Person information</returns>
        [HttpGet("getpersoninfowithsecuirtystatus")]
        [ProducesResponseType(typeof(PersonInfoDto), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public IActionResult GetPersonInfoWithSecurityStatus(
            [FromQuery] string idNumber,
            [FromQuery] string dateOfBirth)
        {

            // Set by exactly one branch, since default catches everything unmatched. Every branch
            // builds the same field names and types, so clients see one JSON shape whatever ID
            // they send.
            object result;
            // Matching is exact and case-sensitive on the raw query text, so a value with a
            // trailing space, an empty value or a missing idNumber (null) all fall to default.
            switch (idNumber)
            {
                // In the 100000000N group, N = 1 to 6, the passport number, the sponsor number and
                // the first part of IdExpiryDateH follow N. For N = 1 these are RL0000001,
                // 7000000001 and 01-01-2020. VisaNumber does not follow N in every case.
                case "1000000001":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL0000001",
                        EnglishName = "Reem Khalid",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = "ريم خالد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000000001"

                    };
                    break;
                // Inside this case idNumber is always "1000000002", so both conditionals below
                // take their first branch: Gender is "M" and SecurityStatus is "1".
                case "1000000002":
                    result = new
                    {
                        IdExpiryDateH = "02-01-2020",
                        PassportNumber = "RL0000002",
                        EnglishName = "sultan mohamed",
                        LifeStatus = "L",
                        Gender = idNumber == "1000000002" ? "M" : "F",
                        VisaNumber = "6061927772",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = idNumber == "1000000002" ? "1" : "0",
                        ArabicName = " سلطان محمد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000000002"

                    };
                    break;
                // Gender is a plain "F" here, and VisaNumber repeats the value in the 1000000001
                // record.
                case "1000000003":
                    result = new
                    {
                        IdExpiryDateH = "03-01-2020",
                        PassportNumber = "RL0000003",
                        EnglishName = "mostafa mohamed",
                        LifeStatus = "L",
                        Gender = "F",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " مصطفي محمد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000000003"

                    };
                    break;
                // The Gender test always holds inside this case, so Gender is "M".
                case "1000000004":
                    result = new
                    {
                        IdExpiryDateH = "04-01-2020",
                        PassportNumber = "RL0000004",
                        EnglishName = "hussien mohamed",
                        LifeStatus = "L",
                        Gender = idNumber == "1000000004" ? "M" : "F",
                        VisaNumber = "6061927774",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " حسين محمد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000000004"

                    };
                    break;
                // Gender resolves to "M" as above. EnglishName keeps its leading and trailing
                // spaces in the JSON, since nothing trims it.
                case "1000000005":
                    result = new
                    {
                        IdExpiryDateH = "05-01-2020",
                        PassportNumber = "RL0000005",
                        EnglishName = " Badr bin Salem ",
                        LifeStatus = "L",
                        Gender = idNumber == "1000000005" ? "M" : "F",
                        VisaNumber = "6061927775",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " بدر بن سليمان",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000000005"

                    };
                    break;
                // Here the Gender test yields "F" when it holds, and it always holds in this case,
                // so Gender is "F". NationalityDesc differs from the rest of the group.
                case "1000000006":
                    result = new
                    {
                        IdExpiryDateH = "06-01-2020",
                        PassportNumber = "RL0000006",
                        EnglishName = "Shahad bint Majed",
                        LifeStatus = "L",
                        Gender = idNumber == "1000000006" ? "F" : "M",
                        VisaNumber = "6061927776",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = "شهد بنت ماجد",
                        IdVersionNumber = 1,
                        NationalityDesc = "لبنان",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000000006"

                    };
                    break;

                // Returns the same values as the 1000000003 record, including its passport and
                // sponsor numbers, so two IDs produce one record. Editing one case does not update
                // the other.
                case "1200000003":
                    result = new
                    {
                        IdExpiryDateH = "03-01-2020",
                        PassportNumber = "RL0000003",
                        EnglishName = "mostafa mohamed",
                        LifeStatus = "L",
                        Gender = "F",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " مصطفي محمد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000000003"

                    };
                    break;

                // The 17000000NN group, NN = 01 to 12, shares IdExpiryDateH, PassportNumber and
                // VisaNumber. Its sponsor numbers run in blocks of four: 01 to 04 give 7800000001,
                // 05 to 08 give 7800000002 and 09 to 12 give 7800000003. The second ID of each
                // block (02, 06, 10) has the other NationalityDesc text, and the last ID (04, 08,
                // 12) has SecurityStatus "0".
                case "1700000001":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " Turki bin Nasser ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " تركي بن ناصر",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000001"

                    };
                    break;
                // Second ID of the first block, so NationalityDesc carries the other value.
                case "1700000002":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " Khaled bin Fahd ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " خالد بن فهد",
                        IdVersionNumber = 1,
                        NationalityDesc = "لبنان",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000001"

                    };
                    break;
                case "1700000003":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " Reem bint Khalid ",
                        LifeStatus = "L",
                        Gender = "F",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " ريم بنت خالد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000001"

                    };
                    break;
                // Last ID of the first block, so SecurityStatus is "0". It is one of the three IDs
                // here that exercise a non-"1" status.
                case "1700000004":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " Abdulrahman bin Mohammed ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "0",
                        ArabicName = " عبد الرحمن بن محمد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000001"

                    };
                    break;
                // First ID of the second block, where SponsorMoiNumber moves to 7800000002.
                case "1700000005":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " Ahmed bin Nasser ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " احمد بن ناصر",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000002"

                    };
                    break;
                // Second ID of the second block, again with the other NationalityDesc.
                case "1700000006":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " mohamed bin Fahd ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " محمد بن فهد",
                        IdVersionNumber = 1,
                        NationalityDesc = "لبنان",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000002"

                    };
                    break;
                case "1700000007":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " hager bint Khalid ",
                        LifeStatus = "L",
                        Gender = "F",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " هاجر بنت خالد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000002"

                    };
                    break;
                // Last ID of the second block, so SecurityStatus is "0".
                case "1700000008":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " Ahmed bin Mohammed ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "0",
                        ArabicName = " احمد بن محمد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000002"

                    };
                    break;
                // First ID of the third block, where SponsorMoiNumber moves to 7800000003.
                case "1700000009":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " alaa bin Nasser ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " علا بن ناصر",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000003"

                    };
                    break;
                // Second ID of the third block, with the other NationalityDesc.
                case "1700000010":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " mostafa bin Fahd ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " مصطفي بن فهد",
                        IdVersionNumber = 1,
                        NationalityDesc = "لبنان",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000003"

                    };
                    break;
                case "1700000011":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " malak bint Khalid ",
                        LifeStatus = "L",
                        Gender = "F",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = " ملك بنت خالد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000003"

                    };
                    break;
                // Last ID of the third block and the last listed ID, so SecurityStatus is "0".
                case "1700000012":
                    result = new
                    {
                        IdExpiryDateH = "01-01-2020",
                        PassportNumber = "RL222221",
                        EnglishName = " nassief bin Mohammed ",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "0",
                        ArabicName = " ناصف بن محمد",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7800000003"

                    };
                    break;

                // Anything not listed gets this generic record with SecurityStatus "1" and HTTP
                // 200. Unlike V2, this endpoint never answers 404 for an unknown ID.
                default:
                    result = new
                    {
                        IdExpiryDateH = "02-07-2020",
                        PassportNumber = "RL3932518",
                        EnglishName = "SAMI ADEL FARIS",
                        LifeStatus = "L",
                        Gender = "M",
                        VisaNumber = "6061927773",
                        PassportExpiryDate = (string)null,
                        SecurityStatus = "1",
                        ArabicName = "سامي عادل فارس",
                        IdVersionNumber = 1,
                        NationalityDesc = "سعودى",
                        LogId = 1,
                        IdIssueDateH = "30-10-1440",
                        IdIssuePlace = (string)null,
                        SponsorMoiNumber = "7000700700"

                    };
                    break;
            }
            // Ok wraps the chosen record in a 200 response. The anonymous property names become
            // the JSON keys under the configured naming policy.
            return Ok(result);
        }

        /// <summary>
        /// Get person information with security status (Version 2)
        /// </summary>
        /// <param name="idNumber">National ID number</param>
        /// <param name="dateOfBirth">Date of birth (OPTIONAL)</param>
        /// <returns>Person information from mock data</returns>
        [HttpGet("getpersoninfowithsecuirtystatusV2")]
        [ProducesResponseType(typeof(PersonInfoDto), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public IActionResult GetPersonInfoWithSecurityStatusV2(
            [FromQuery] string idNumber,
            [FromQuery] string dateOfBirth)
        {
            // Looks up the raw idNumber in PersonInfoMockData instead of using the switch in the
            // first version, so the two endpoints can answer the same ID differently.
            var result = PersonInfoMockData.GetById(idNumber);
            if (result == null)
            {
                // A null lookup result gives 404 with a JSON message body instead of a fallback
                // record.
                return NotFound(new { message = "Person not found" });
            }
            return Ok(result);
        }
        #region GetPersonInfo
        /// <summary>
        /// This record has a different field set from the security-status endpoints. It adds
        /// DateOfBirth, SponsorName, IdExpiryDate, OccupationDesc, IssueDateH and IssuePlace, and
        /// it has no VisaNumber, SecurityStatus, IdIssueDateH or IdIssuePlace.
        /// </summary>
        [HttpGet("getpersoninfo")]
        public IActionResult GetPersonInfo(
            [FromQuery] string idNumber,
            [FromQuery] string dateOfBirth)
        {

            // This record ignores dateOfBirth. Only Gender, NationalityDesc and SponsorMoiNumber
            // change, and only when idNumber is exactly "1111111111".
            var result = new
            {
                IdExpiryDateH = "26-09-1447",
                PassportNumber = (string)null,
                EnglishName = "KARIM NADIM SALEH",
                LifeStatus = "L",
                Gender = idNumber == "1111111111" ? "F" : "M",
                DateOfBirth = "15-05-1984",
                PassportExpiryDate = (string)null,
                SponsorName = "فيصل نادر الحربي",
                IdExpiryDate = "18-04-2026",
                ArabicName = "كريم نديم",
                OccupationDesc = "صياد سمك بحري",
                LogId = 1,
                NationalityDesc = idNumber == "1111111111" ? "الهند" : "السعودية",
                IdVersionNumber = 1,
                IssueDateH = "06-09-1431",
                IssuePlace = "جوازات محايل عسير",
                SponsorMoiNumber = idNumber == "1111111111" ? "7001403463" : "7000800900"
            };
            // Example: idNumber 1111111111 yields Gender "F" and sponsor 7001403463. Any other
            // value, a missing one included, yields "M" and 7000800900.
            return Ok(result);
        }

        #endregion
        /// <summary>
        /// API to get car information by plate
        /// </summary>
        /// <param name="PlateNumber">PlateNumber</param>
        /// <returns>Car information</returns>
        [HttpGet("getcarinfobyplate")]
        [ProducesResponseType(typeof(VehiclePlateDto), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public IActionResult GetCarInfoByPlate([FromQuery] string PlateNumber)
        {
            // Every plate gets this same record. The literal 0511337410 is decimal in C#, not
            // octal, so it is serialized as 511337410 without the leading zero. LogId 2538113453
            // is above int.MaxValue, so that literal is typed uint in this anonymous object.
            var result = new
            {
                SequenceNumber = 0511337410,
                RegIssueDate = "02-01-1437",
                VehicleMaker = "هونداي",
                LegalStatus = false,
                VehicleModel = "اكسنت",
                OwnerId = 0,
                MajorColor = "ابيض",
                RegPlace = "الخدمات الا لكترونية",
                ModelYear = 2016,
                LogId = 2538113453,
                RegExpiryHDate = "02-01-1449"
            };
            return Ok(result);
        }

        /// <summary>
        /// API to get car information by plate (Version 2)
        /// </summary>
        /// <param name="PlateNumber">PlateNumber</param>
        /// <returns>Car information from mock data</returns>
        [HttpGet("getcarinfobyplateV2")]
        [ProducesResponseType(typeof(VehiclePlateDto), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public IActionResult GetCarInfoByPlateV2([FromQuery] string PlateNumber)
        {
            // Looks up the raw PlateNumber in VehiclePlateMockData. A null result becomes 404 with
            // a message, so unlike GetCarInfoByPlate an unknown plate gets no record.
            var result = VehiclePlateMockData.GetByPlate(PlateNumber);
            if (result == null)
            {
                return NotFound(new { message = "Vehicle not found" });
            }
            return Ok(result);
        }

        #region Batch APIs

        /// <summary>
        /// Request methods for getting cars info batch
        /// </summary>
        /// <param name="file"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        [HttpPost("GetCarsInfoBatch")]
        [ProducesResponseType(typeof(List<VehiclePlateDto>), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetCarsInfoBatch(IFormFile file, CancellationToken ct)
        {
            // A missing form file or a zero-byte upload gets 400 before any parsing starts.
            if (file == null || file.Length == 0)
                return BadRequest("No file uploaded.");

            IReadOnlyList<CarRequistDto> plates;
            // The upload stream is disposed right after parsing. ExcelReaderService returns a
            // finished list, so nothing reads the stream later.
            await using (var stream = file.OpenReadStream())
            {
                // ct can stop the parse between rows. A workbook without usable plates makes the
                // reader throw, and this action does not catch that exception.
                plates = await _readerService.ReadPlatesAsync(stream, ct);
            }

            // The whole plate list goes to the data service in one call, and its result is
            // returned with 200 unchanged.
            var results = await _manageDataService.GetCarsInfoAsync(plates);
            return Ok(results);
        }


        /// <summary>
        /// Request methods for getting persons info batch
        /// </summary>
        /// <param name="file"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        [HttpPost("GetPersonInfoBatch")]
        [ProducesResponseType(typeof(List<PersonalInfoRequestDto>), 200)]
        [ProducesResponseType(404)]
        [ProducesResponseType(400)]
        [ProducesResponseType(500)]
        public async Task<IActionResult> GetPersonInfoBatch(IFormFile file, CancellationToken ct)
        {
            // Same guard as the plate batch: a missing or empty upload gets 400 before any
            // parsing.
            if (file == null || file.Length == 0)
                return BadRequest("No file uploaded.");

            IReadOnlyList<PersonalInfoRequestDto> requests;
            // Disposed once parsing ends; the reader has already built the full request list by
            // then.
            await using (var stream = file.OpenReadStream())
            {
                // Rows without an ID or a date of birth were dropped by the reader, so every
                // request here carries both values, trimmed.
                requests = await _readerService.ReadPersonsAsync(stream, ct);
            }

            // All person requests go to the data service in one call, and its records are returned
            // with 200 unchanged.
            var results = await _manageDataService.GetYaqeenPersonalInfoBatchAsync(requests);
            return Ok(results);
        }
        #endregion
    }




}
