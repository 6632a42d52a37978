using System.Collections;

namespace CommonTypes
{
    /// <summary>
    /// The processing of a plug-in, on arrays that hold one bit per entry: encoding, decoding
    /// without correction, and decoding with correction (an error generator perturbs in Code).
    /// </summary>
    public interface ITraitement
    {
        byte[] Code(ref byte[] bdata, ref Hashtable param);
        byte[] Decode(ref byte[] bdata, ref Hashtable param);
        byte[] Corrige(ref byte[] bdata, ref Hashtable param);
    }
}
