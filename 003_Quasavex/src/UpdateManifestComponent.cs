/*
 * A component name and integer revision, stored as XML attributes n and r.
 */
using System.Xml.Serialization;

namespace Quasavex
{
    public class UpdateManifestComponent
    {
        [XmlAttribute("n")]
        public string Name;
        [XmlAttribute("r")]
        public int Revision;
    }
}
