/*
 * Finds the type in an assembly whose embedded .resources manifest resource contains a given
 * resource key, and if none matches, repeats the search in the invariant-culture satellite
 * assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace DaldeLix.Common.Extensions
{
	public static class AssemblyExtension
	{
		public static Type FindResourceType(this Assembly assembly, string resourceName)
		{
			// A null assembly raises NullReferenceException, and whitespace-only names are
			// rejected after the null check.
			if(assembly == null) { throw new NullReferenceException("assembly object cannot be null"); }
			if(resourceName == null){ throw new ArgumentNullException(nameof(resourceName));}
			if (string.IsNullOrWhiteSpace(resourceName)) { throw new ArgumentException("resourceName cannot be empty"); }

			Type result = null;

			var typesInAssembly = assembly.GetTypes();			
			if (typesInAssembly != null && typesInAssembly.Length != 0)
			{
				var resourceNames = assembly.GetManifestResourceNames();			
				if (resourceNames != null && resourceNames.Length != 0)
				{
					int index = 0;
					// index is set by the Where filter and then read in the loop body for the same
					// element; for example, "Foo.Bar.resources" gives index 7 and base name
					// "Foo.Bar".
					foreach (var resource in resourceNames.Where(resource => (index = resource.LastIndexOf(".resources")) > 0))
					{
						var typename = resource.Substring(0, index);
						if (string.IsNullOrEmpty(typename)) { continue; }

						var resourceManager = new ResourceManager(typename, assembly);
						if (!resourceManager.ResourceExists(resourceName)) { continue; }

						// A resource base name with no type of the same full name is skipped.
						var resourceType = typesInAssembly.FirstOrDefault(item => string.Compare(item.FullName, typename) == 0);
						if (resourceType == null) { continue; }

						result = resourceType;
						break;
					}
				}
			}

			if (result == null)
			{
				try
				{
					// A missing satellite throws FileNotFoundException, which is caught so the
					// method returns null.
					var satAssembly = assembly.GetSatelliteAssembly(CultureInfo.InvariantCulture);
					if (satAssembly != null)
					{
						result = FindResourceType(satAssembly, resourceName);
					}
				}
				catch (FileNotFoundException)
				{ }
			}

			return result;
		}
	}
}
