using System;
using System.Collections;

namespace AnalizaSprzedazy
{
    /// <summary>
    /// Serialization writes every field, including texts, which stays null until assigned.
    /// </summary>
    [Serializable]
    public class ASLangClass
    {
        public String kodJezyka = "";
        public String language;
        public String version;
        public String __programOwnerExportName = "AnalizaSprzedazy";
        public Hashtable texts;

    }
}
