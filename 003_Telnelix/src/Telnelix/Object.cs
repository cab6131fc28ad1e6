/*
 * Holds a named record and the list of properties that the memconv service parsers fill in.
 */
using System;
using System.Collections.Generic;

namespace Telnelix
{
    public class Object
    {
        public string Name;
        public List<Property> Properies = new List<Property>();
    }
}
