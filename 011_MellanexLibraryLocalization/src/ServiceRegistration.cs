/*
 * Wires localization into an ASP.NET Core app in two steps. AddMellanexLocalization builds one
 * LocalizationOptions object and applies the caller's configure action to it. It then shares that
 * object with the localizer factory, the request localization settings and the container.
 * UseMellanexLocalization reads the same object back and adds the header-filling middleware ahead
 * of request localization.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Mellanex.Library.Localization
{
    public static class ServiceRegistration
    {
        /// <summary>
        /// Servis katmanında bu fonksiyon çağrılarak localization servisleri eklenecek
        /// </summary>
        /// <param name="services">Service Container</param>
        /// <param name="ProgramType">Localizasyon dosyalarının Build edildiği Assembly Program Dosyasinin adi</param>
        /// <param name="configure">Opsiyonel localization options</param>
        public static void AddMellanexLocalization(this IServiceCollection services, Type ProgramType, Action<LocalizationOptions> configure = null)
        {
            LocalizationOptions localizationOptions = new LocalizationOptions();

            if (configure != null)
            {
                // The options are filled in here, but the lambdas below read this object only when
                // the container first builds their services.
                configure(localizationOptions);
            }

            services.AddLocalization(opt =>
            {

                opt.ResourcesPath = localizationOptions.ResourcesPath;
            });

            // Because this comes after AddLocalization, it is the IStringLocalizerFactory resolved
            // for single lookups, and it reads resources from ProgramType's assembly.
            services.AddSingleton<IStringLocalizerFactory>(sp =>
            {

                return new CustomResourceManagerStringLocalizerFactory(localizationOptions.ResourcesPath, ProgramType.Assembly, sp.GetRequiredService<ILoggerFactory>());

            });

            services.Configure<RequestLocalizationOptions>(opt =>
            {
                var supported = new List<CultureInfo>();

                // An unknown culture name makes CultureInfo throw at the point these options are
                // first built.
                foreach (var culture in localizationOptions.SupportedCultures)
                {
                    supported.Add(new CultureInfo(culture));
                }

                opt.DefaultRequestCulture = new RequestCulture(localizationOptions.DefaultCulture);
                opt.SupportedCultures = supported;
                opt.SupportedUICultures = supported;

                // Providers are tried in this order and the first non-null result wins, so the
                // custom header takes precedence over the query string, cookie and
                // Accept-Language.
                opt.RequestCultureProviders = new List<IRequestCultureProvider>
                {
                    new CustomHeaderRequestCultureProvider(localizationOptions.CustomCultureHeaderName),
                    new QueryStringRequestCultureProvider(),
                    new CookieRequestCultureProvider(),
                    new AcceptLanguageHeaderRequestCultureProvider(),
                };
            });

            services.AddSingleton(localizationOptions);
        }

        /// <summary>
        /// Localization UI tarafında bu fonksiyon çağrılarak localization servisleri eklenecek
        /// </summary>
        /// <param name="app">Built web uygulamasi</param>
        public static void UseMellanexLocalization(this IApplicationBuilder app)
        {

            // Needs AddMellanexLocalization to have been called first; otherwise
            // GetRequiredService throws.
            var localizationOptions = app.ApplicationServices.GetRequiredService<LocalizationOptions>();

            // This must run before UseRequestLocalization so that a missing header already holds
            // the default culture when the providers read it.
            app.UseMiddleware<AddDefaultCultureHeaderMiddleware>
                (localizationOptions.CustomCultureHeaderName, localizationOptions.DefaultCulture);

            app.UseRequestLocalization();
        }
    }
}
