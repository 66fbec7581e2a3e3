/*
 * Answers POST api/Sms/sendmsg with HTTP 200 and the same fixed body every time, taking no input.
 * The body nests a details_id object holding a numeric code and status text in two languages, and
 * details_name serializes as null.
 */
using Microsoft.AspNetCore.Mvc;

namespace MockApi.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class SmsController : ControllerBase
    {
        [HttpPost("sendmsg")]
        public IActionResult SendMessage()
        {
            var response = new
            {
                success = 1,
                desc = "success",
                response_num = 1,
                details_id = new
                {
                    DetailId = 0,
                    DetailName = "تم حفظ الرسالة وجاري ارسالها",  // Arabic text
                    DetailDesc = "SMS has been saved and will be sent",  // English text
                    DetailCode = 733234
                },
                details_name = (string)null
            };

            return Ok(response);
        }
    }
}
