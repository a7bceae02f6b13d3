/*
 * Reads the request culture from one named header for ASP.NET Core request localization. A missing
 * header, or one that is empty or whitespace, returns NullProviderCultureResult, so the
 * localization middleware moves on to its next provider. Otherwise the header value becomes both
 * the culture and the UI culture.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.Primitives;
using System;
using System.Threading.Tasks;

namespace Mellanex.Library.Localization
{
    public class CustomHeaderRequestCultureProvider : RequestCultureProvider
    {
       
        private readonly string _headerName;

        public CustomHeaderRequestCultureProvider(string headerName = "X-MellanexCulture")
        {
            _headerName = headerName;
        }

        public override Task<ProviderCultureResult?> DetermineProviderCultureResult(HttpContext httpContext)
        {
            if (httpContext == null)
            {
                throw new ArgumentNullException(nameof(httpContext));
            }

            if (!httpContext.Request.Headers.TryGetValue(_headerName, out StringValues values) || string.IsNullOrWhiteSpace(values))
            {

                return NullProviderCultureResult;
            }


            // If the header appears more than once, ToString joins its values with commas into one
            // string.
            return Task.FromResult<ProviderCultureResult?>(new ProviderCultureResult(values.ToString()));

        }
    }
}
