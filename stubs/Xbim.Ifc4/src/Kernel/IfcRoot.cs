// Stand-in for Xbim.Ifc4's IfcRoot entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.Kernel
{
    public class IfcRoot : PersistEntity
    {
        /// <summary>
        /// A new entity gets a new identifier, 22 characters of the IFC base 64 alphabet.
        /// </summary>
        public string GlobalId { get; set; } = NewGlobalId();
        public IfcLabel? Name { get; set; }
        public IfcText? Description { get; set; }

        private const string Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_$";

        private static string NewGlobalId()
        {
            byte[] b = System.Guid.NewGuid().ToByteArray();
            // The 128 bits as one number: the first character holds the top 2 bits, each further
            // character 6 bits.
            System.Numerics.BigInteger n = new System.Numerics.BigInteger(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(System.Linq.Enumerable.Reverse(b), new byte[] { 0 })));
            char[] c = new char[22];
            for (int i = 21; i >= 0; i--)
            {
                c[i] = Chars[(int)(n % 64)];
                n /= 64;
            }
            return new string(c);
        }
    }
}
