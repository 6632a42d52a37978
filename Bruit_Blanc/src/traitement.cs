using System;
using System.Windows.Forms;
using CommonTypes;
using System.Collections;

namespace Bruit_Blanc
{
    class Traitement:ITraitement
    {
        //
        // Main Method : Code
        //
        public byte[] Code(ref byte[] bdata, ref Hashtable param)
        {
            // A new random value
            Random rnd = new Random(DateTime.Now.Millisecond);

            // The stored value must be a boxed float; an int or double here throws
            // InvalidCastException.
            float pourcent = (float)param["Pourcentage"];
            // Number of bits to flip, e.g. 1000 bytes at 5% gives 50, raised to at least 1 for
            // small blocks.
            int nbre_erreur = (int)(bdata.Length * pourcent / 100);
            if (nbre_erreur < 1)
            {
                nbre_erreur = 1;
            }

            int pos, binary;
            float val;
            int idx;

            // Errors are spread evenly: 1000 / 50 gives one every 20 bytes from a random start. An
            // empty array makes delta 0 and the modulo below throw.
            int delta = bdata.Length/nbre_erreur;

            //
            // Calculate the offset to erreu
            //
            pos = (int)(rnd.NextDouble() * 1000000000) % bdata.Length;

            //
            // Burst the erreur into the array
            //
            int sign;
            for (int i = 0; i < nbre_erreur; i++)
            {
                //
                // Generate an array that matches draw of a white noise 
                //
                binary = (int)((rnd.NextDouble() / 0.5 - 1) * int.MaxValue);

                sign = binary >> 31;
                sign ^= binary >> 27;
                sign ^= binary >> 26;
                sign ^= binary;
                sign = (-sign) & 1; //sign is negate
                binary = (binary << 1) ^ sign;

                //
                // Convert the binary to a mapping array
                //
                val = ((float)(binary & 0xffff) / 32767 - 1);

                //
                // Deduce the Offset
                //
                val *= delta/2;

                //
                // Modify the Data
               
                idx = pos + (int)val;
                // Wraps the index back into 0 to Length - 1.
                if (idx < 0)
                {
                    idx += (bdata.Length);
                }
                if (idx > (bdata.Length - 1))
                {
                    idx %= (bdata.Length);
                }
               
                // Only the lowest bit of the chosen byte is flipped.
                bdata[idx] ^= 1;
                pos += delta;
            }

            return bdata;
        }
        //
        // Decode Function less important so return the same vector
        //
        public byte[] Decode(ref byte[] bdata, ref Hashtable param)
        {
            return bdata;
        }
        public byte[] Corrige(ref byte[] bdata, ref Hashtable param)
        {
            return bdata;
        }
    }
}
