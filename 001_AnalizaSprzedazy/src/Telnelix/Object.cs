using System;
using System.Collections.Generic;

namespace Telnelix
{
    /// <summary>
    /// Inside namespace Telnelix the name Object means this class, not System.Object.
    /// </summary>
    public class Object
    {
        public string Name;
        public List<Property> Properies = new List<Property>();
    }
}
