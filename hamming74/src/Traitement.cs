/*
 * Implements a Hamming (7,4) code in which each byte stands for one bit, since the parity sums
 * only use each byte's low bit. Code splits the input into four-byte blocks, padding the last
 * block with zeros, and emits seven bytes per block laid out as p1 p2 d1 p3 d2 d3 d4. Decode reads
 * those seven-byte blocks back and keeps the four data positions without checking parity. Corrige
 * first computes a three-bit syndrome per block and flips the one position it points to, then
 * extracts the data the same way. All three take bdata by ref, so the caller's variable first
 * receives the padded array and finally ends up null.
 */
using System;
using CommonTypes;
using System.Collections;

class Traitement : ITraitement
{
    /***********************************Le Code*************************************/
    public byte[] Code(ref byte[] bdata, ref Hashtable param)
    {
        // Rounds the block count up: 5 input bytes give 5/4 + 1 = 2 blocks, so the array is padded
        // to 8 bytes and the result has 14 bytes; an empty input gives 0 blocks and an empty
        // result.
        int lengthData;
        if(bdata.Length%4 != 0)
         lengthData = bdata.Length / 4 + 1;
        else
         lengthData = bdata.Length / 4;
        // Array.Resize fills the new tail with zeros and, through ref, hands the padded array back
        // to the caller.
        if (bdata.Length != lengthData * 4)
            Array.Resize(ref bdata, lengthData * 4);

        // Column k holds input bytes 4k to 4k+3 in rows 0 to 3; the loop relies on the length now
        // being a multiple of 4.
        byte[,] msg_data = new byte[4,lengthData];
        for (int i = 0; i < bdata.Length; i = i + 4)
        {
            msg_data[0, i / 4] = bdata[i];
            msg_data[1, i / 4] = bdata[i + 1];
            msg_data[2, i / 4] = bdata[i + 2];
            msg_data[3, i / 4] = bdata[i + 3];
        }

        // Because bdata is a ref parameter, this also sets the caller's variable to null.
        bdata = null;

        /***********Déclaration des  p1, p2, p3, d1, d2, d3, d4 pour chaque message ******/
        byte[,] h_data = new byte[7, lengthData];
        for (int j = 0; j < lengthData; j++)
        {
            // Example: data 1,0,1,1 gives p1 = (1+0+1)%2 = 0, p2 = (1+1+1)%2 = 1 and p3 =
            // (0+1+1)%2 = 0, so the block encodes as 0,1,1,0,0,1,1.
            h_data[0, j] = (byte)((msg_data[0, j] + msg_data[1, j] + msg_data[3, j]) % 2);
            h_data[1, j] = (byte)((msg_data[0, j] + msg_data[2, j] + msg_data[3, j]) % 2);
            h_data[2, j] = (byte)(msg_data[0, j] % 2);
            h_data[3, j] = (byte)((msg_data[1, j] + msg_data[2, j] + msg_data[3, j]) % 2);
            h_data[4, j] = (byte)(msg_data[1, j] % 2);
            h_data[5, j] = (byte)(msg_data[2, j] % 2);
            h_data[6, j] = (byte)(msg_data[3, j] % 2);
        }
        msg_data = null;



        // Output byte 7k + r is row r of block k; Decode and Corrige read back exactly this
        // layout.
        byte[] byte_data = new byte[7 * lengthData];
     
        for(int j = 0; j < lengthData*7; j = j + 7)
        {
            byte_data[j] = h_data[0, j / 7];
            byte_data[j + 1] = h_data[1, j / 7];
            byte_data[j + 2] = h_data[2, j / 7];
            byte_data[j + 3] = h_data[3, j / 7];
            byte_data[j + 4] = h_data[4, j / 7];
            byte_data[j + 5] = h_data[5, j / 7];
            byte_data[j + 6] = h_data[6, j / 7];
        }
        h_data = null;
        return byte_data;
    }
    /********************Le décodeur*************************************/
    public byte[] Decode(ref byte[] bdata, ref Hashtable param)
    {
        // An incomplete trailing block is completed with zero bytes and then handled like any
        // other.
        int lengthData;
        if (bdata.Length % 7 != 0)
            lengthData = bdata.Length / 7 + 1;
        else
            lengthData = bdata.Length / 7;
        if (bdata.Length != lengthData * 7)
            Array.Resize(ref bdata, lengthData * 7);


        byte[,] h_data = new byte[7, lengthData];
        for (int j = 0; j < lengthData*7; j = j + 7)
        {
            h_data[0, j / 7] = bdata[j];
            h_data[1, j / 7] = bdata[j + 1];
            h_data[2, j / 7] = bdata[j + 2];
            h_data[3, j / 7] = bdata[j + 3];
            h_data[4, j / 7] = bdata[j + 4];
            h_data[5, j / 7] = bdata[j + 5];
            h_data[6, j / 7] = bdata[j + 6];
        }
        bdata = null;

        // Moves the data bits from indices 2, 4, 5, 6 into rows 0 to 3 in place; the order matters
        // because row 2 is read by the first assignment before the third one overwrites it.
        for (int i = 0; i < lengthData; i++)
        {
            h_data[0, i] = h_data[2, i];
            h_data[1, i] = h_data[4, i];
            h_data[2, i] = h_data[5, i];
            h_data[3, i] = h_data[6, i];
        }


        // Four bytes per block, so zero padding added by Code is still present in the result.
        byte[] byte_data = new byte[4*lengthData];
        for (int i = 0; i < lengthData*4; i = i + 4)
        {
            byte_data[i] = h_data[0, i / 4];
            byte_data[i + 1] = h_data[1, i / 4];
            byte_data[i + 2] = h_data[2, i / 4];
            byte_data[i + 3] = h_data[3, i / 4];
        }
        h_data = null;
        return byte_data;
    }
    /**********************Le correcteur**********************************/
    public byte[] Corrige(ref byte[] bdata, ref Hashtable param)
    {
        int lengthData;
        if (bdata.Length % 7 != 0)
            lengthData = bdata.Length / 7 + 1;
        else
            lengthData = bdata.Length / 7;
        if (bdata.Length != lengthData * 7)
            Array.Resize(ref bdata, lengthData * 7);

 

        byte[,] h_data = new byte[7, lengthData];
        for (int j = 0; j < lengthData*7; j = j + 7)
        {
            h_data[0, j / 7] = bdata[j];
            h_data[1, j / 7] = bdata[j + 1];
            h_data[2, j / 7] = bdata[j + 2];
            h_data[3, j / 7] = bdata[j + 3];
            h_data[4, j / 7] = bdata[j + 4];
            h_data[5, j / 7] = bdata[j + 5];
            h_data[6, j / 7] = bdata[j + 6];
        }
        bdata = null;


        // Each syndrome bit re-sums one parity group together with its parity bit: s0 covers
        // positions 1,3,5,7, s1 covers 2,3,6,7 and s2 covers 4,5,6,7; all zeros leaves the block
        // unchanged.
        byte[,] h_dataCorr = new byte[3, lengthData];
        for (int j = 0; j < lengthData ; j++)
        {
            h_dataCorr[0, j] = (byte)((h_data[0, j] + h_data[2, j] + h_data[4, j] + h_data[6, j]) % 2);
            h_dataCorr[1, j] = (byte)((h_data[1, j] + h_data[2, j] + h_data[5, j] + h_data[6, j]) % 2);
            h_dataCorr[2, j] = (byte)((h_data[3, j] + h_data[4, j] + h_data[5, j] + h_data[6, j] ) % 2);
        }

        /*On test les valeur du vecteur de correction et on change le bit d'erreur*/
        for (int j = 0; j < lengthData; j++)
        {
            // s0 + 2·s1 + 4·s2 is the 1-based position of a single flipped bit, so the index
            // flipped is that value minus one. Example: 0,1,1,0,0,1,1 with index 4 flipped gives
            // s0 = (0+1+1+1)%2 = 1, s1 = (1+1+1+1)%2 = 0, s2 = (0+1+1+1)%2 = 1, value 5, and index
            // 4 is flipped back.
            if (h_dataCorr[0,j] == 1 && h_dataCorr[1,j] == 0 && h_dataCorr[2,j] == 0)
                h_data[0, j] = (byte)(h_data[0, j] ^ 1);
            if (h_dataCorr[0, j] == 0 && h_dataCorr[1, j] == 1 && h_dataCorr[2, j] == 0)
                h_data[1, j] = (byte)(h_data[1, j] ^ 1);
            if (h_dataCorr[0, j] == 1 && h_dataCorr[1, j] == 1 && h_dataCorr[2, j] == 0)
                h_data[2, j] = (byte)(h_data[2, j] ^ 1);
            if (h_dataCorr[0, j] == 0 && h_dataCorr[1, j] == 0 && h_dataCorr[2, j] == 1)
                h_data[3, j] = (byte)(h_data[3, j] ^ 1);
            if (h_dataCorr[0, j] == 1 && h_dataCorr[1, j] == 0 && h_dataCorr[2, j] == 1)
                h_data[4, j] = (byte)(h_data[4, j] ^ 1);
            if (h_dataCorr[0, j] == 0 && h_dataCorr[1, j] == 1 && h_dataCorr[2, j] == 1)
                h_data[5, j] = (byte)(h_data[5, j] ^ 1);
            // The seven tests are mutually exclusive, so at most one bit per block is flipped;
            // with two errors the syndrome names a third position instead.
            if (h_dataCorr[0, j] == 1 && h_dataCorr[1, j] == 1 && h_dataCorr[2, j] == 1)
                h_data[6, j] = (byte)(h_data[6, j] ^ 1);

        }

        h_dataCorr = null;



        // Same in-place extraction as in Decode, now on the corrected bits.
        for (int i = 0; i < lengthData; i++)
            {
                h_data[0, i] = h_data[2, i];
                h_data[1, i] = h_data[4, i];
                h_data[2, i] = h_data[5, i];
                h_data[3, i] = h_data[6, i];
            }


        byte[] byte_data = new byte[4*lengthData];
        for (int i = 0; i < lengthData*4; i = i + 4)
        {
            byte_data[i] = h_data[0, i / 4];
            byte_data[i + 1] = h_data[1, i / 4];
            byte_data[i + 2] = h_data[2, i / 4];
            byte_data[i + 3] = h_data[3, i / 4];
        }
        h_data = null;
        return byte_data;
    }
}
