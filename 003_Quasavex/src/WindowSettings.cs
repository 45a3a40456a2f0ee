using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Quasavex
{
    /// <summary>
    /// The saved position and size of one kind of window.
    /// </summary>
    [Serializable]
    [XmlType("windowSettings")]
    public class WindowSettings
    {
        [XmlAttribute("type")]
        public string WindowType;
        [XmlAttribute("top")]
        public int Top;
        [XmlAttribute("left")]
        public int Left;
        [XmlAttribute("width")]
        public int Width;
        [XmlAttribute("height")]
        public int Height;
    }

    /// <summary>
    /// The window settings saved for one monitor layout; Key identifies the layout
    /// (see WindowManager).
    /// </summary>
    [Serializable]
    [XmlType("virtualScreen")]
    public class VirtualScreenSettings
    {
        [XmlAttribute("key")]
        public string Key;
        [XmlElement("window")]
        public List<WindowSettings> WindowSettings;
    }
}
