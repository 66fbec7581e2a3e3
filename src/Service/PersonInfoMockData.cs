/*
 * Serves fixed person records from an in-memory table keyed by a ten-digit identifier string, so
 * callers get a filled PersonInfoDto without any outside lookup. The table is built once, when the
 * class is first used. Inside this class, only the single lookup method touches it, and that
 * method only reads. Any identifier not in the table, including an empty string, returns the
 * record stored under "default", so every non-null input gets a record. A null identifier is not
 * checked here and reaches Dictionary.TryGetValue, which throws ArgumentNullException.
 */
using MockApi.Dto;

namespace MockApi.Service;

/// <summary>
/// The class is static, so it has no per-instance state and cannot be constructed; callers reach it
/// only through GetById. The table is shared across the whole process, so every caller asking for a
/// given key gets the same object back. If PersonInfoDto is a reference type, a caller that changes
/// a property of a returned record changes what all later lookups for that key see. That includes
/// every unknown identifier that falls back to "default".
/// </summary>
public static class PersonInfoMockData
{
    /// <summary>
    /// Keys are matched with the default ordinal, case-sensitive string comparer, so "1000000001"
    /// matches but the same digits with spaces around them fall back to the default entry. Entries
    /// are added with index initializers, which assign instead of calling Add, so a repeated key
    /// would quietly keep the last value instead of throwing. Keys 1000000003 and 1200000003 hold
    /// separate objects with the same field values. The 1700000001 to 1700000012 entries form three
    /// groups of four, each sharing a SponsorMoiNumber. In each group one record has SecurityStatus
    /// "0" and the others have "1". PassportExpiryDate and IdIssuePlace are null in every entry.
    /// </summary>
    private static readonly Dictionary<string, PersonInfoDto> _mockData = new()
    {
        ["default"] = new PersonInfoDto
        {
            IdExpiryDateH = "02-07-2020",
            PassportNumber = "RL3932518",
            EnglishName = "SAMI NADER HADDAD",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "سامي نادر حداد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000700700"
        },
        ["1000000001"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL0000001",
            EnglishName = "Reem Khalid",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "ريم خالد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000000001"
        },
        ["1000000002"] = new PersonInfoDto
        {
            IdExpiryDateH = "02-01-2020",
            PassportNumber = "RL0000002",
            EnglishName = "Sultan Mohamed",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927772",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "سلطان محمد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000000002"
        },
        ["1000000003"] = new PersonInfoDto
        {
            IdExpiryDateH = "03-01-2020",
            PassportNumber = "RL0000003",
            EnglishName = "Mostafa Mohamed",
            LifeStatus = "L",
            Gender = "F",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "مصطفى محمد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000000003"
        },
        ["1200000003"] = new PersonInfoDto
        {
            IdExpiryDateH = "03-01-2020",
            PassportNumber = "RL0000003",
            EnglishName = "Mostafa Mohamed",
            LifeStatus = "L",
            Gender = "F",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "مصطفى محمد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000000003"
        },
        ["1000000004"] = new PersonInfoDto
        {
            IdExpiryDateH = "04-01-2020",
            PassportNumber = "RL0000004",
            EnglishName = "Hussien Mohamed",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927774",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "حسين محمد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000000004"
        },
        ["1000000005"] = new PersonInfoDto
        {
            IdExpiryDateH = "05-01-2020",
            PassportNumber = "RL0000005",
            EnglishName = "Badr bin Salem",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927775",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "بدر بن سليمان",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000000005"
        },
        ["1000000006"] = new PersonInfoDto
        {
            IdExpiryDateH = "06-01-2020",
            PassportNumber = "RL0000006",
            EnglishName = "Shahad bint Majed",
            LifeStatus = "L",
            Gender = "F",
            VisaNumber = "6061927776",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "شهد بنت ماجد",
            IdVersionNumber = 1,
            NationalityDesc = "لبنان",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7000000006"
        },
        ["1700000001"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Turki bin Nasser",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "تركي بن ناصر",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000001"
        },
        ["1700000002"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Khaled bin Fahd",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "خالد بن فهد",
            IdVersionNumber = 1,
            NationalityDesc = "لبنان",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000001"
        },
        ["1700000003"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Reem bint Khalid",
            LifeStatus = "L",
            Gender = "F",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "ريم بنت خالد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000001"
        },
        ["1700000004"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Abdulrahman bin Mohammed",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "0",
            ArabicName = "عبد الرحمن بن محمد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000001"
        },
        ["1700000005"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Ahmed bin Nasser",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "احمد بن ناصر",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000002"
        },
        ["1700000006"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Mohamed bin Fahd",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "محمد بن فهد",
            IdVersionNumber = 1,
            NationalityDesc = "لبنان",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000002"
        },
        ["1700000007"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Hager bint Khalid",
            LifeStatus = "L",
            Gender = "F",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "هاجر بنت خالد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000002"
        },
        ["1700000008"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Ahmed bin Mohammed",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "0",
            ArabicName = "احمد بن محمد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000002"
        },
        ["1700000009"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Alaa bin Nasser",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "علا بن ناصر",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000003"
        },
        ["1700000010"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Mostafa bin Fahd",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "مصطفى بن فهد",
            IdVersionNumber = 1,
            NationalityDesc = "لبنان",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000003"
        },
        ["1700000011"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Malak bint Khalid",
            LifeStatus = "L",
            Gender = "F",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "1",
            ArabicName = "ملك بنت خالد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000003"
        },
        ["1700000012"] = new PersonInfoDto
        {
            IdExpiryDateH = "01-01-2020",
            PassportNumber = "RL222221",
            EnglishName = "Nassief bin Mohammed",
            LifeStatus = "L",
            Gender = "M",
            VisaNumber = "6061927773",
            PassportExpiryDate = null,
            SecurityStatus = "0",
            ArabicName = "ناصف بن محمد",
            IdVersionNumber = 1,
            NationalityDesc = "سعودى",
            LogId = 1,
            IdIssueDateH = "30-10-1440",
            IdIssuePlace = null,
            SponsorMoiNumber = "7800000003"
        }
    };

    /// <summary>
    /// Looks up the record for an identifier by exact key; the argument is not trimmed, checked or
    /// normalised first. For example, GetById("1700000005") returns the entry whose
    /// SponsorMoiNumber is 7800000002, while GetById("1700000013") or GetById("") find no key and
    /// return the "default" entry. Passing "default" itself returns that same fallback record
    /// directly. No I/O is involved, and repeated calls with the same key return the identical
    /// object.
    /// </summary>
    public static PersonInfoDto GetById(string idNumber)
    {
        // TryGetValue does the hash lookup once and hands back the value through the out variable,
        // so no separate ContainsKey call is needed before the indexer. Only the miss branch uses
        // the indexer on "default", and that indexer throws KeyNotFoundException if the entry is
        // missing, so the "default" key must stay in the table for unknown identifiers to keep
        // working. A null idNumber throws ArgumentNullException from TryGetValue before the
        // fallback is reached.
        return _mockData.TryGetValue(idNumber, out var value) ? value : _mockData["default"]; 
    }
}
