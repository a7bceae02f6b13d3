using System;
using System.Net;

namespace Mellanex.Library.DTO.Common
{
    /// <summary>
    /// 返回值，用于返回内容
    /// </summary>
    public class MellanexResultDto
    {
        /// <summary>
        /// http 状态码
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// 详细信息
        /// </summary>
        public string Detail { get; set; }
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }

        public MellanexResultDto()
        {
            // A new result starts as 200 with IsSuccess true, so callers only call Set when
            // reporting something else.
            Set(HttpStatusCode.OK);
        }

        /// <summary>
        /// 设置http状态码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public MellanexResultDto Set(int code)
        {
            Code = code;
            // Msg and Detail are cleared on every status change, so a reused instance never keeps
            // text from an earlier failure.
            Msg = null;
            Detail = null;
            // Success means any code from 0 to 299, so 200 and 204 succeed while 302, 404 and 500
            // do not; negative codes also count as failures.
            IsSuccess = code >= 0 && code < 300;
            return this;
        }
        /// <summary>
        /// 设置http状态码
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public MellanexResultDto Set(MellanexResultDto status)
        {
            // Copies all four fields from status, including IsSuccess as stored rather than
            // recomputed from Code; a null status throws here.
            Code = status.Code;
            Msg = status.Msg;
            Detail = status.Detail;
            IsSuccess = status.IsSuccess;
            return this;
        }
        /// <summary>
        /// 设置http状态码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public MellanexResultDto Set(HttpStatusCode code)
        {
            // For an enum, GetHashCode returns its underlying integer value, so
            // HttpStatusCode.NotFound becomes 404.
            Set(code.GetHashCode());
            return this;
        }
        /// <summary>
        /// 设置http状态码也消息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public MellanexResultDto Set(int code, string msg)
        {
            // Must run before Msg is assigned, because Set(int) resets Msg to null.
            Set(code);
            Msg = msg;
            return this;
        }
        /// <summary>
        /// 设置http状态码也消息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public MellanexResultDto Set(HttpStatusCode code, string msg)
        {
            Set(code.GetHashCode(), msg);
            return this;
        }
        /// <summary>
        /// 设置http状态码，消息和详细信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public MellanexResultDto Set(int code, string msg, string detail)
        {
            // Detail is assigned after the code and message are set, because those steps clear
            // Detail.
            Set(code, msg);
            Detail = detail;
            return this;
        }
        /// <summary>
        /// 设置http状态码，消息和详细信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public MellanexResultDto Set(HttpStatusCode code, string msg, string detail)
        {
            Set(code.GetHashCode(), msg, detail);
            return this;
        }
        /// <summary>
        /// 用异常信息设置相关内容
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public MellanexResultDto Set(Exception ex)
        {
            // Always reports 500, with the short message in Msg and the full text with stack trace
            // in Detail; a null ex throws.
            Set(500, ex.Message, ex.ToString());
            return this;
        }
    }

    /// <summary>
    /// 返回值，用于返回内容
    /// </summary>
    public class MellanexResultDto<T> : MellanexResultDto
    {
        /// <summary>
        /// 返回值内容
        /// </summary>
        public T? Result { get; set; }

        /// <summary>
        /// 设置http状态码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(int code)
        {
            // The new overloads return the generic type so chained calls keep access to Result;
            // calls made through a MellanexResultDto reference bind to the base methods instead.
            base.Set(code);
            return this;
        }
        /// <summary>
        /// 设置http状态码
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(MellanexResultDto status)
        {
            // Copying from a non-generic result leaves Result unchanged.
            base.Set(status);
            return this;
        }
        /// <summary>
        /// 设置http状态码
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public MellanexResultDto<T> Set(MellanexResultDto<T> status)
        {
            base.Set(status);
            // Only this overload copies the payload; every status-only overload keeps Result as it
            // was.
            Result = status.Result;
            return this;
        }
        /// <summary>
        /// 设置http状态码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(HttpStatusCode code)
        {
            base.Set(code);
            return this;
        }
        /// <summary>
        /// 设置http状态码也消息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(int code, string msg)
        {
            base.Set(code, msg);
            return this;
        }
        /// <summary>
        /// 设置http状态码也消息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(HttpStatusCode code, string msg)
        {
            base.Set(code, msg);
            return this;
        }
        /// <summary>
        /// 设置http状态码，消息和详细信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(int code, string msg, string detail)
        {
            base.Set(code, msg, detail);
            return this;
        }
        /// <summary>
        /// 设置http状态码，消息和详细信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(HttpStatusCode code, string msg, string detail)
        {
            base.Set(code, msg, detail);
            return this;
        }
        /// <summary>
        /// 用异常信息设置相关内容
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public new MellanexResultDto<T> Set(Exception ex)
        {
            base.Set(ex);
            return this;
        }
    }
}
