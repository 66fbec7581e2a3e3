/*
 * Describes one person record returned for batch person lookups by IManageDataService. Its
 * properties match the fields of the records built in GetPersonInfoWithSecurityStatus, plus
 * IdNumber. All of them are strings except IdVersionNumber and LogId, which are ints.
 */
namespace MockApi.Dto
{
    public class PersonInfoDto
    {
        public string IdNumber { get; set; }
        public string IdExpiryDateH { get; set; }
        public string PassportNumber { get; set; }
        public string EnglishName { get; set; }
        public string LifeStatus { get; set; }
        public string Gender { get; set; }
        public string VisaNumber { get; set; }
        public string PassportExpiryDate { get; set; }
        public string SecurityStatus { get; set; }
        public string ArabicName { get; set; }
        public int IdVersionNumber { get; set; }
        public string NationalityDesc { get; set; }
        public int LogId { get; set; }
        public string IdIssueDateH { get; set; }
        public string IdIssuePlace { get; set; }
        public string SponsorMoiNumber { get; set; }
    }
}
