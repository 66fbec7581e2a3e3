/*
 * One batch row: an ID number and a date of birth, both trimmed and non-blank.
 */
namespace MockApi.Dto
{
    public class PersonalInfoRequestDto
    {
        public string IdNumber { get; set; }
        public string DateOfBirth { get; set; }
    }
}
