/*
 * Exercises the mock API end to end through an in-memory test server, checking the fixed records
 * each route returns for given inputs. Every request goes through one HttpClient built from the
 * class fixture's factory. GetJson requires a 200 answer before parsing, while PostSheet returns
 * the status and parses the body only on success. Batch routes are fed .xlsx files built in memory
 * by Workbook, and each batch test runs with both shared-string and inline-string cells so the
 * server's handling of either form is covered.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.AspNetCore.Mvc.Testing;
using MockApi.Controllers;
using Xunit;

namespace MockApi.Tests;

/// <summary>
/// Drives the real program (Program.Main's registrations and pipeline) over HTTP.
/// </summary>
public class ApiTests : IClassFixture<WebApplicationFactory<YaqeenController>>
{
    /// <summary>
    /// Created per test instance from the factory, which the class fixture shares with every test
    /// in this class.
    /// </summary>
    private readonly HttpClient _client;

    public ApiTests(WebApplicationFactory<YaqeenController> factory) => _client = factory.CreateClient();

    private async Task<JsonElement> GetJson(string url)
    {
        var response = await _client.GetAsync(url);
        // Fails the test on any non-200 status before parsing, so callers can read properties
        // without checking the status themselves.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task WeatherForecast_GivesFiveDaysWithFahrenheitFromCelsius()
    {
        var days = (await GetJson("/WeatherForecast")).EnumerateArray().ToList();

        Assert.Equal(5, days.Count);
        for (var i = 0; i < 5; i++)
        {
            // The first forecast is for tomorrow, not today, and dates are compared as yyyy-MM-dd
            // strings built from the local clock.
            Assert.Equal(DateOnly.FromDateTime(DateTime.Now.AddDays(i + 1)).ToString("yyyy-MM-dd"), days[i].GetProperty("date").GetString());
            var c = days[i].GetProperty("temperatureC").GetInt32();
            // The expected Fahrenheit truncates c / 0.5556 before adding 32. For c = 10 that is
            // 17.998, truncated to 17, giving 49 rather than 50, so the server's value must match
            // this exact truncation.
            Assert.Equal(32 + (int)(c / 0.5556), days[i].GetProperty("temperatureF").GetInt32());
        }
    }

    [Fact]
    public async Task SendMessage_AnswersAccepted()
    {
        // Posts with no body at all, and only the JSON fields are checked, not the status code.
        var response = await _client.PostAsync("/api/sms/sendmsg", null);
        var body = JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;

        Assert.Equal(1, body.GetProperty("success").GetInt32());
        Assert.Equal(733234, body.GetProperty("details_id").GetProperty("detailCode").GetInt32());
    }

    [Theory]
    [InlineData("?idNumber=1700000004", " Abdulrahman bin Mohammed ", "0")]
    [InlineData("?idNumber=5555555555&dateOfBirth=1990-01-01", "SAMI ADEL FARIS", "1")]
    [InlineData("", "SAMI ADEL FARIS", "1")]
    public async Task PersonWithSecurityStatus_ListedIdOrDefaultRecord(string query, string name, string status)
    {
        // The empty query expects the same record as the unlisted id 5555555555, so a missing
        // idNumber falls back to the default record. The expected name for 1700000004 keeps its
        // padding spaces.
        var person = await GetJson("/api/yaqeenws/getpersoninfowithsecuirtystatus" + query);

        Assert.Equal(name, person.GetProperty("englishName").GetString());
        Assert.Equal(status, person.GetProperty("securityStatus").GetString());
    }

    [Theory]
    [InlineData("1700000001", "Turki bin Nasser")]
    [InlineData("5555555555", "SAMI NADER HADDAD")]
    public async Task PersonWithSecurityStatusV2_MockDataOrDefault(string id, string name)
    {
        // The default for an unlisted id here has a different name than the default of the non-V2
        // route.
        var person = await GetJson("/api/yaqeenws/getpersoninfowithsecuirtystatusV2?idNumber=" + id);

        Assert.Equal(name, person.GetProperty("englishName").GetString());
    }

    [Theory]
    [InlineData("1111111111", "F", "الهند", "7001403463")]
    [InlineData("1000000001", "M", "السعودية", "7000800900")]
    public async Task PersonInfo_ChangesOnlyFor1111111111(string id, string gender, string nationality, string sponsor)
    {
        var person = await GetJson("/api/yaqeenws/getpersoninfo?idNumber=" + id);

        // Both names stay the same for every id. Only gender, nationality and sponsor switch when
        // the id is exactly 1111111111.
        Assert.Equal("KARIM NADIM SALEH", person.GetProperty("englishName").GetString());
        Assert.Equal(gender, person.GetProperty("gender").GetString());
        Assert.Equal("كريم نديم", person.GetProperty("arabicName").GetString());
        Assert.Equal(nationality, person.GetProperty("nationalityDesc").GetString());
        Assert.Equal(sponsor, person.GetProperty("sponsorMoiNumber").GetString());
    }

    [Theory]
    [InlineData("?PlateNumber=ABC")]
    [InlineData("")]
    public async Task CarByPlate_SameRecordForAnyPlate(string query)
    {
        // A plate and no plate at all both give sequence 511337410, so this route's answer does
        // not depend on its input.
        var car = await GetJson("/api/yaqeenws/getcarinfobyplate" + query);

        Assert.Equal(511337410, car.GetProperty("sequenceNumber").GetInt64());
        Assert.Equal("هونداي", car.GetProperty("vehicleMaker").GetString());
    }

    [Theory]
    [InlineData("أ ب ج 1234", 511337410)]
    [InlineData("أ ب ج  1234", 400000000)]
    public async Task CarByPlateV2_ExactPlateOrDefault(string plate, long sequence)
    {
        // The second plate differs only by a doubled space, and its expected default 400000000
        // shows that V2 matches the plate text exactly. Escaping keeps the Arabic letters and
        // spaces intact in the query string.
        var car = await GetJson("/api/yaqeenws/getcarinfobyplateV2?PlateNumber=" + Uri.EscapeDataString(plate));

        Assert.Equal(sequence, car.GetProperty("sequenceNumber").GetInt64());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task CarsBatch_OneRecordPerNonBlankPlateInOrder(bool inlineStrings)
    {
        // The first row is a header. The exact plate maps to 511337410, the whitespace-only row
        // yields nothing, UNKNOWN falls back to 400000000, and the padded plate still maps to
        // 734512698. So the batch trims each plate's ends and keeps sheet order.
        var sheet = Workbook(inlineStrings, ["plate"], ["أ ب ج 1234"], ["  "], ["UNKNOWN"], [" هـ ن ع 9012 "]);

        var cars = await PostSheet("GetCarsInfoBatch", sheet);

        Assert.Equal(HttpStatusCode.OK, cars.status);
        Assert.Equal([511337410L, 400000000L, 734512698L],
            cars.body.EnumerateArray().Select(c => c.GetProperty("sequenceNumber").GetInt64()));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task PersonsBatch_KeepsDistinctCompleteClearRows(bool inlineStrings)
    {
        // Only two of the six data rows survive. The repeated 1700000001 is kept once, 1700000004
        // is left out, and rows with an empty or absent date are dropped. The ids are all digits,
        // so Workbook writes them as number cells.
        var sheet = Workbook(inlineStrings,
            ["id", "dob"],
            ["1700000001", "1990-01-01"],
            ["1700000001", "1990-01-01"],
            ["1700000004", "1990-01-01"],
            ["1000000003", ""],
            ["1700000002"],
            ["5555555555", "1985-05-05"]);

        var persons = await PostSheet("GetPersonInfoBatch", sheet);

        Assert.Equal(HttpStatusCode.OK, persons.status);
        Assert.Equal(["Turki bin Nasser", "SAMI NADER HADDAD"],
            persons.body.EnumerateArray().Select(p => p.GetProperty("englishName").GetString()));
    }

    [Theory]
    [InlineData("GetCarsInfoBatch")]
    [InlineData("GetPersonInfoBatch")]
    public async Task Batches_RejectMissingOrEmptyFileAndFailOnHeaderOnlySheet(string route)
    {
        // A request with no content and a file part of zero bytes must both be refused with the
        // same plain-text 400 message.
        foreach (var upload in new HttpContent[] { null, new MultipartFormDataContent { { new ByteArrayContent([]), "file", "empty.xlsx" } } })
        {
            var rejected = await _client.PostAsync("/api/yaqeenws/" + route, upload);
            Assert.Equal(HttpStatusCode.BadRequest, rejected.StatusCode);
            Assert.Equal("No file uploaded.", await rejected.Content.ReadAsStringAsync());
        }

        // A sheet holding only its header row is expected to end in a 500, not an empty list.
        var headerOnly = await PostSheet(route, Workbook(false, ["plate", "dob"]));
        Assert.Equal(HttpStatusCode.InternalServerError, headerOnly.status);
    }

    [Fact]
    public async Task Swagger_DescribesTheRoutesAndServesTheUi()
    {
        var paths = (await GetJson("/swagger/v1/swagger.json")).GetProperty("paths");
        // Path keys are matched case-sensitively, so the V2 and Batch spellings must appear
        // exactly so in the generated document.
        foreach (var route in new[] { "getpersoninfowithsecuirtystatus", "getcarinfobyplateV2", "GetCarsInfoBatch", "GetPersonInfoBatch" })
            Assert.True(paths.TryGetProperty("/api/yaqeenws/" + route, out _), route);

        Assert.Contains("swagger-ui", await _client.GetStringAsync("/swagger"));
    }

    private async Task<(HttpStatusCode status, JsonElement body)> PostSheet(string route, byte[] sheet)
    {
        var file = new ByteArrayContent(sheet);
        file.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        var response = await _client.PostAsync("/api/yaqeenws/" + route, new MultipartFormDataContent { { file, "file", "sheet.xlsx" } });
        var text = await response.Content.ReadAsStringAsync();
        // On a failed status the body is a default JsonElement, whose property reads throw, so
        // callers check status first.
        return (response.StatusCode, response.IsSuccessStatusCode ? JsonDocument.Parse(text).RootElement : default);
    }

    /// <summary>
    /// Builds a one-sheet .xlsx as Excel writes it: digits as number cells, other text as shared strings,
    /// or as inline strings the way some exporters write it.
    /// </summary>
    private static byte[] Workbook(bool inlineStrings, params string[][] rows)
    {
        using var stream = new MemoryStream();
        // The package is written into the stream only when doc is disposed at the end of this
        // block, which is why ToArray comes after it.
        using (var doc = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
        {
            var workbookPart = doc.AddWorkbookPart();
            workbookPart.Workbook = new Workbook();
            var strings = workbookPart.AddNewPart<SharedStringTablePart>();
            strings.SharedStringTable = new SharedStringTable();
            var sheetData = new SheetData();
            foreach (var values in rows)
            {
                var row = new Row();
                foreach (var value in values)
                {
                    // Text that long.TryParse accepts becomes a number cell, the way Excel stores
                    // it, while dates and plates stay strings. Cells get no CellReference, so a
                    // reader sees columns only by their order in the row.
                    if (long.TryParse(value, out _))
                    {
                        row.Append(new Cell { CellValue = new CellValue(value), DataType = CellValues.Number });
                        continue;
                    }
                    // Space Preserve keeps leading and trailing blanks, as in the whitespace-only
                    // and padded plates, so any trimming seen in the results is done by the
                    // server.
                    if (inlineStrings)
                    {
                        row.Append(new Cell { InlineString = new InlineString(new Text(value) { Space = SpaceProcessingModeValues.Preserve }), DataType = CellValues.InlineString });
                        continue;
                    }
                    strings.SharedStringTable.Append(new SharedStringItem(new Text(value) { Space = SpaceProcessingModeValues.Preserve }));
                    // Every string gets its own new entry, duplicates included, and the cell
                    // stores that entry's zero-based index: the third string written is stored as
                    // 2.
                    var index = strings.SharedStringTable.Count() - 1;
                    row.Append(new Cell { CellValue = new CellValue(index.ToString()), DataType = CellValues.SharedString });
                }
                sheetData.Append(row);
            }
            var worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            worksheetPart.Worksheet = new Worksheet(sheetData);
            // The Sheet entry ties the workbook to the worksheet part through its relationship id,
            // and without it the file has no sheet to read.
            workbookPart.Workbook.AppendChild(new Sheets(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = "Sheet1" }));
        }
        return stream.ToArray();
    }
}
