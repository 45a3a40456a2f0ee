/*
 * Describes a build's components as an XML-serializable list of name and revision pairs, and
 * compares two such lists. FromThisInstance builds the fixed list for the running build, and
 * IsNewerThan reports which of this manifest's components are ahead of another manifest.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Quasavex
{
    [XmlRoot("u")]
    public class UpdateManifest
    {
        /// <summary>
        /// XmlElement on an array writes each component as its own "c" element directly under "u",
        /// with no wrapping element.
        /// </summary>
        [XmlElement("c")]
        public UpdateManifestComponent[] Components;
        
        public static UpdateManifest FromThisInstance()
        {
            return new UpdateManifest
            {
                Components = new UpdateManifestComponent[] {
                    new UpdateManifestComponent { Name = "Core", Revision = 319 },
                    new UpdateManifestComponent { Name = "Charting", Revision = 2 },
                    new UpdateManifestComponent { Name = "Fonts", Revision = 1 },
                    new UpdateManifestComponent { Name = "Graphics", Revision = 22 },
                    new UpdateManifestComponent { Name = "Help", Revision = 3 },
                    new UpdateManifestComponent { Name = "IPC", Revision = 3 },
                    new UpdateManifestComponent { Name = "OpenAuth", Revision = 1 },
                    new UpdateManifestComponent { Name = "Printing", Revision = 1 },
                    new UpdateManifestComponent { Name = "Scaffold", Revision = 16 },
                    new UpdateManifestComponent { Name = "Update", Revision = 17 },
                    new UpdateManifestComponent { Name = "WindowsAPI", Revision = 4 },
                    new UpdateManifestComponent { Name = "XML", Revision = 12 }
                }
            };
        }

        public string[] IsNewerThan(UpdateManifest u)
        {
            // A name counts when the other manifest lacks it or holds any same-named entry with a
            // lower revision. For example, Core 319 against Core 318 yields "Core", while equal
            // revisions and names found only in u yield nothing.
            return Components.Where(c => u.Components.Where(uc => uc.Name == c.Name).Count() == 0 || u.Components.Where(uc2 => uc2.Name == c.Name && c.Revision > uc2.Revision).Count() > 0).Select(c => c.Name).ToArray();
        }
    }
}
