/*
 * Turns each input byte into one bit (its value mod 2) and protects every group of four such bits
 * with four parity bits. Code pads the input with zeros to whole groups of four and outputs eight
 * bytes per group. Corrige recomputes the parity checks, flips the one position a single error
 * points to, and returns the four data bytes of each group. Decode returns the same data bytes
 * with no checking. The three methods run independently and share only Lire and the eight-byte
 * group layout.
 */
using System.Collections;
using System.Windows.Forms;
using CommonTypes;



class Traitement : ITraitement {
    /// <summary>
    /// Reading past the end returns 0 instead of throwing, so a short final group is padded with
    /// zeros.
    /// </summary>
    private static byte Lire(byte[] data, int index) {
        return index < data.Length ? data[index] : (byte)0;
    }

    public byte[] Code(ref byte[] bdata, ref Hashtable param) {
        // The group count rounds up: 5 input bytes give 2 groups, with positions 5 to 7 read as 0.
        // An empty input gives 0 groups and an empty result.
        int taille_mot = 0;
        if (bdata.Length % 4 != 0) {
            taille_mot = (bdata.Length / 4) +1;
        }
        else{
            taille_mot = (bdata.Length / 4);
        }
        byte[,] raw_data = new byte[4, taille_mot];
        for (int n = 0;n <bdata.Length ;n = n + 4){
            raw_data[0,n/4] = Lire(bdata, n);
            raw_data[1,n/4] = Lire(bdata, n + 1);
            raw_data[2,n/4] = Lire(bdata, n + 2);
            raw_data[3,n/4] = Lire(bdata, n + 3);
        }
        // Because bdata is passed by ref, this sets the caller's variable to null once its bytes
        // are copied.
        bdata=null;
        byte[,] encoded_data = new byte[8, taille_mot];
        for(int n =0; n < taille_mot; n++){
            // Rows 0-3 hold the data bits; rows 4-7 hold the parities of d0+d1, d2+d3, d0+d2 and
            // d1+d3. For example, {1,0,1,1} becomes {1,0,1,1,1,0,0,1}.
            encoded_data[0,n] = (byte)(raw_data[0,n] % 2);
            encoded_data[1,n] = (byte)(raw_data[1,n] % 2);
            encoded_data[2,n] = (byte)(raw_data[2,n] % 2);
            encoded_data[3,n] = (byte)(raw_data[3,n] % 2);
            encoded_data[4,n] = (byte)((raw_data[0,n] + raw_data[1,n]) % 2);
            encoded_data[5,n] = (byte)((raw_data[2,n] + raw_data[3,n]) % 2);
            encoded_data[6,n] = (byte)((raw_data[0,n] + raw_data[2,n]) % 2);
            encoded_data[7,n] = (byte)((raw_data[1,n] + raw_data[3,n]) % 2);
        }
        raw_data = null;
        byte[] updated_data = new byte[8 * taille_mot];
        for(int n = 0;n < taille_mot * 8;n = n + 8){
            updated_data[n] = encoded_data[0,n / 8];
            updated_data[n + 1] = encoded_data[1,n / 8];
            updated_data[n + 2] = encoded_data[2,n / 8];
            updated_data[n + 3] = encoded_data[3,n / 8];
            updated_data[n + 4] = encoded_data[4,n / 8];
            updated_data[n + 5] = encoded_data[5,n / 8];
            updated_data[n + 6] = encoded_data[6,n / 8];
            updated_data[n + 7] = encoded_data[7,n / 8];
        }
        encoded_data = null;   
        return updated_data;
    }
    
    public byte[] Decode(ref byte[] bdata, ref Hashtable param) {
        int taille_mot = 0;
        if (bdata.Length % 8 != 0) {
            taille_mot = (bdata.Length / 8) +1;
        }
        else{
            taille_mot = (bdata.Length / 8);
        }
        byte[,] raw_data = new byte[8, taille_mot];
        for (int n = 0;n < taille_mot * 8 ;n = n + 8){
            raw_data[0,n/8] = Lire(bdata, n);
            raw_data[1,n/8] = Lire(bdata, n + 1);
            raw_data[2,n/8] = Lire(bdata, n + 2);
            raw_data[3,n/8] = Lire(bdata, n + 3);
            raw_data[4,n/8] = Lire(bdata, n + 4);
            raw_data[5,n/8] = Lire(bdata, n + 5);
            raw_data[6,n/8] = Lire(bdata, n + 6);
            raw_data[7,n/8] = Lire(bdata, n + 7);
        }
        // Only the first four bytes of each group are copied, unchecked and not reduced mod 2. The
        // length is 4 times the group count, so padding added by Code stays in the result.
        byte[] updated_data = new byte[4 * taille_mot];
        for(int n = 0;n < taille_mot * 4;n = n + 4){
            updated_data[n] =  raw_data[0,n/4];
            updated_data[n + 1] = raw_data[1,n/4];
            updated_data[n + 2] = raw_data[2,n/4];
            updated_data[n + 3] = raw_data[3,n/4];
        }
        raw_data = null;   
        return updated_data;
    }
    
    public byte[] Corrige(ref byte[] bdata, ref Hashtable param) {
        int taille_mot = 0;
        if (bdata.Length % 8 != 0) {
            taille_mot = (bdata.Length / 8) +1;
        }
        else{
            taille_mot = (bdata.Length / 8);
        }
        byte[,] raw_data = new byte[8, taille_mot];
        for (int n = 0;n < taille_mot * 8 ;n = n + 8){
            raw_data[0,n/8] = Lire(bdata, n);
            raw_data[1,n/8] = Lire(bdata, n + 1);
            raw_data[2,n/8] = Lire(bdata, n + 2);
            raw_data[3,n/8] = Lire(bdata, n + 3);
            raw_data[4,n/8] = Lire(bdata, n + 4);
            raw_data[5,n/8] = Lire(bdata, n + 5);
            raw_data[6,n/8] = Lire(bdata, n + 6);
            raw_data[7,n/8] = Lire(bdata, n + 7);
        }
        // Each syndrome bit redoes one check from Code: S0 covers d0,d1,p4; S1 covers d2,d3,p5; S2
        // covers d0,d2,p6; S3 covers d1,d3,p7.
        byte[,] S = new byte[4, taille_mot];
        for(int n = 0;n <taille_mot;n++){
            S[0,n]=(byte)((raw_data[0,n] + raw_data[1,n] + raw_data[4,n]) % 2);
            S[1,n]=(byte)((raw_data[2,n] + raw_data[3,n] + raw_data[5,n]) % 2);
            S[2,n]=(byte)((raw_data[0,n] + raw_data[2,n]+ raw_data[6,n]) % 2);
            S[3,n]=(byte)((raw_data[1,n] + raw_data[3,n] + raw_data[7,n]) % 2);
        }
        // A data bit sits in two checks and a parity bit in one, so each single flip gives its own
        // syndrome. For example, {0,0,1,1,1,0,0,1} gives S=1010, which restores d0 to 1. Any other
        // pattern, such as 1111 or 0000, matches no branch and leaves the group unchanged.
        for(int n=0;n <taille_mot;n++){
            if(S[0,n]==1 && S[1,n]==0 &&S[2,n]==1 &&S[3,n]==0){
                raw_data[0,n] =(byte)(raw_data[0,n] ^ 1);
             }
             if(S[0,n]==1 && S[1,n]==0 &&S[2,n]==0 &&S[3,n]==1){
                raw_data[1,n] =(byte)(raw_data[1,n] ^ 1);
             }
            if(S[0,n]==0 && S[1,n]==1 &&S[2,n]==1 &&S[3,n]==0){
                raw_data[2,n] =(byte)(raw_data[2,n] ^ 1);
             }
            if(S[0,n]==0 && S[1,n]==1 &&S[2,n]==0 &&S[3,n]==1){
                raw_data[3,n] =(byte)(raw_data[3,n] ^ 1);
             }
            if(S[0,n]==1 && S[1,n]==0 &&S[2,n]==0 &&S[3,n]==0){
                raw_data[4,n] =(byte)(raw_data[4,n] ^ 1);
             }
            if(S[0,n]==0 && S[1,n]==1 &&S[2,n]==0 &&S[3,n]==0){
                raw_data[5,n] =(byte)(raw_data[5,n] ^ 1);
             }
            if(S[0,n]==0 && S[1,n]==0 &&S[2,n]==1 &&S[3,n]==0){
                raw_data[6,n] =(byte)(raw_data[6,n] ^ 1);
             }
            if(S[0,n]==0 && S[1,n]==0 &&S[2,n]==0 && S[3,n]==1){
                raw_data[7,n] =(byte)(raw_data[7,n] ^ 1);
             }
        }
         S=null;
        byte[] updated_data = new byte[4 * taille_mot];
        for(int n = 0;n < taille_mot * 4;n = n + 4){
            updated_data[n] =  raw_data[0,n/4];
            updated_data[n + 1] = raw_data[1,n/4];
            updated_data[n + 2] = raw_data[2,n/4];
            updated_data[n + 3] = raw_data[3,n/4];
        }
        raw_data = null;   
        return updated_data;
    }
}
