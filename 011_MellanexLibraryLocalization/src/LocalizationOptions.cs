/*
 * Holds the localization settings and their defaults: the Resources folder, tr-TR as the default
 * culture, tr-TR and en-US as supported cultures, and the X-MellanexCulture header.
 */
using System.Collections.Generic;

namespace Mellanex.Library.Localization
{
    //Options için
    public class LocalizationOptions
    {
        public string ResourcesPath { get; set; } = "Resources";

        public string DefaultCulture { get; set; } = "tr-TR";

        public List<string> SupportedCultures { get; set; } = new() { "tr-TR", "en-US" };

        public string CustomCultureHeaderName { get; set; } = "X-MellanexCulture";
    }
}
