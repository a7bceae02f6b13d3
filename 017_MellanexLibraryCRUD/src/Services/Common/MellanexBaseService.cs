/*
 * Shares an Entity Framework context and a localizer with derived services, and checks search
 * keys, writing any failure into the caller's result object.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Mellanex.Library.Extension;
using Mellanex.Library.Localization;
using Mellanex.Library.DTO.Common;
using System.Net;


namespace Mellanex.Library.CRUD.Services.Common
{
    public abstract class MellanexBaseService<TContext> where TContext : DbContext
    {
        protected readonly TContext _context;
        protected readonly IStringLocalizer<MellanexResource> _localizer;

        protected MellanexBaseService(TContext context, IStringLocalizer<MellanexResource> localizer)
        {
            _context = context;
            _localizer = localizer;
        }

        /// <summary>
        /// A blank key records BadRequest, and the method then returns the status's IsSuccess
        /// value.
        /// </summary>
        protected bool SearchKeyValid(MellanexResultDto status, string key, int minLength = 3)
        {
            if (string.IsNullOrWhiteSpace(key))
                return status.Set(HttpStatusCode.BadRequest, _localizer["MustHaveAValue", "key"]).IsSuccess;
            // Keys that IsAllKey matches skip the length check.
            if (key.IsAllKey()) return true;
            // With minLength 3, "ab" sets BadRequest with the MinCharacters message, while "abc"
            // returns true.
            return key.Length >= minLength || status.Set(HttpStatusCode.BadRequest, _localizer["MinCharacters", minLength]).IsSuccess;
        }

        protected static bool IsAllKey(string key) => key.IsAllKey();
    }
}
