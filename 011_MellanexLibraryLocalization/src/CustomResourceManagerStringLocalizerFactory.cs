/*
 * Builds ResourceManager-backed string localizers whose base names come from an assembly and a
 * fixed resources folder. Both Create overloads work out a base name. Each then pairs a new
 * ResourceManager over that name with a logger from the injected factory and its own new
 * ResourceNamesCache, so localizers share no cache. The type overload can fall back to the type's
 * own assembly, while the string overload always uses the configured assembly.
 */
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Reflection;

namespace Mellanex.Library.Localization
{
    //Bu classta Localization dosyalarının okunacağı yerin tanımı yapılacak.
    public class CustomResourceManagerStringLocalizerFactory : IStringLocalizerFactory
    {
        private readonly string _resourcesPath;

        private readonly Assembly _resourceAssembly;

        private readonly ILoggerFactory _loggerFactory;


        public CustomResourceManagerStringLocalizerFactory
            (string resourcesPath, Assembly resourceAssembly, ILoggerFactory loggerFactory)
        {

            _resourcesPath = resourcesPath;
            _resourceAssembly = resourceAssembly;
            _loggerFactory = loggerFactory;
        }

        /// <inheritdoc />
        public IStringLocalizer Create(Type resourceSource)
        {
            if (resourceSource == null)
            {
                throw new ArgumentNullException(nameof(resourceSource));
            }

            var typeInfo = resourceSource.GetTypeInfo();


            // When no resource assembly was configured, the assembly that declares the requested
            // type is used.
            var assembly = _resourceAssembly ?? typeInfo.Assembly;

            var baseName = typeInfo.FullName;


            // This is a plain prefix test on the assembly name. With assembly App and
            // resourcesPath Resources, type App.Controllers.Home keeps its full name. Type
            // Other.Home becomes App.Resources.Home, which keeps only the short type name.
            if (typeInfo.FullName.StartsWith(assembly.GetName().Name))
            {
                baseName = typeInfo.FullName;
            }
            else
            {
                baseName = $"{assembly.GetName().Name}.{_resourcesPath}.{typeInfo.Name}";
            }

            //Resource dosyalarının okunacağı yer
            var logger =
            _loggerFactory.CreateLogger<ResourceManagerStringLocalizer>();
            return new ResourceManagerStringLocalizer(

                new System.Resources.ResourceManager(baseName, assembly),
                assembly,
                baseName,
                new ResourceNamesCache(),
                logger
            );

        }

        /// <inheritdoc />
        public IStringLocalizer Create(string baseName, string location)
        {
            if (baseName == null)
            {
                throw new ArgumentNullException(nameof(baseName));
            }

            if (location == null)
            {
                throw new ArgumentNullException(nameof(location));
            }

            AssemblyName assemblyName = new AssemblyName(_resourceAssembly.GetName().Name);

            var assembly = _resourceAssembly;

            // With assembly App, resourcesPath Resources and baseName Shared, a non-empty location
            // gives App.Resources.Shared and an empty one gives App.Shared. The text of location
            // never appears in the name.
            var resourceLocation = !string.IsNullOrEmpty(location)
                ? $"{assemblyName.Name}.{_resourcesPath}.{baseName}"
                : assemblyName.Name + "." + baseName;

            var logger = _loggerFactory.CreateLogger<ResourceManagerStringLocalizer>();

            return new ResourceManagerStringLocalizer(

                new System.Resources.ResourceManager(resourceLocation, assembly),
                assembly,
                resourceLocation, //Resources/Kaynaklar gibi yerin girilme yeri
                new ResourceNamesCache(),
                logger
            );

        }
    }
}
