/*
 * Makes sure each request carries the configured culture header before the rest of the pipeline
 * runs. If the header is missing, the default culture is written into the request headers, and
 * then the next delegate is called.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Threading.Tasks;

namespace Mellanex.Library.Localization
{
    public class AddDefaultCultureHeaderMiddleware
    {
        private readonly RequestDelegate _next;

        private readonly string _headerName;

        private readonly string _defaultCulture;

        public AddDefaultCultureHeaderMiddleware(RequestDelegate next, string headerName, string defaultCulture)
        {
            _next = next;
            _headerName = headerName;
            _defaultCulture = defaultCulture;

        }

        public async Task InvokeAsync(HttpContext context)
        {

            // A header that is already present is left as is, even when its value is empty.
            if (!context.Request.Headers.ContainsKey(_headerName))
            {
                context.Request.Headers[_headerName] = _defaultCulture;
            }

            await _next.Invoke(context);
        }
    }

}
