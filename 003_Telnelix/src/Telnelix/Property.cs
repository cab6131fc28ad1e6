/*
 * A plain value holding a property name, its bytes and a ValueIsBinary flag.
 */
namespace Telnelix
{
    public struct Property
    {
        public string Name;
        public byte[] Value;
        public bool ValueIsBinary;
    }
}
