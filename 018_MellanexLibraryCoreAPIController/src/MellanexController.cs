/*
 * Turns MellanexResultDto outcomes into HTTP responses for derived API controllers: a failed
 * result becomes a ProblemDetails body with the DTO's Code as status, a successful Code of 204
 * becomes an empty No Content response, and any other success becomes 200 OK, with Result as the
 * body in the generic overload.
 */
using Microsoft.AspNetCore.Mvc;
using Mellanex.Library.DTO.Common;

namespace Mellanex.Library.Core.API.Controllers.Common
{
    [Route("api/[controller]")]
    [ApiController]
    public class MellanexController : ControllerBase
    {
        /// <summary>
        /// 自定义返回内容
        /// </summary>
        [NonAction]
        public virtual ActionResult MellanexResult(MellanexResultDto status)
        {
            // Failure is checked before Code, so a failed DTO whose Code is 204 still goes through
            // Problem, not NoContent.
            if (!status.IsSuccess)
            {
                return Problem(status);
            }

            if (status.Code == 204)
            {
                return NoContent();
            }

            // Any other successful Code, such as 201, still yields 200 here.
            return Ok();
        }

        /// <summary>
        /// 自定义返回内容
        /// </summary>
        [NonAction]
        public virtual ActionResult MellanexResult<TResult>(MellanexResultDto<TResult> status)
        {
            if (!status.IsSuccess)
            {
                return Problem(status);
            }

            if (status.Code == 204)
            {
                return NoContent();
            }

            return Ok(status.Result);
        }

        /// <summary>
        /// 封装问题详细响应
        /// </summary>
        [NonAction]
        protected virtual ObjectResult Problem(MellanexResultDto status)
        {
            var problemDetails = new ProblemDetails
            {
                Detail = status.Detail,
                Title = status.Msg,
                Status = status.Code
            };

            // StatusCode is set on the result as well as in the body, so the HTTP status matches
            // Status; for example, Code 404 gives a 404 response whose Title comes from Msg.
            return new ObjectResult(problemDetails)
            {
                StatusCode = status.Code
            };
        }
    }
}
