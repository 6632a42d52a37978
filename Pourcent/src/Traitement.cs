using System;
using System.Collections;



namespace Pourcent
{
    class Traitement : CommonTypes.ITraitement
    {
        //-----------
        // Code
        //-----------

        public  byte[] Code(ref byte[] bdata, ref  Hashtable param)
        {
            // Initialisation du generateur de nombre aleatoire
            Random rand = new Random(DateTime.Now.Millisecond);

            // On recupere la valeur du pourcentage de perturbation
            float p = (float)param["Pourcentage"];
            
            // On calcul ensuite le nombre d'octets du paquet que l'on veut perturbés en fonction du pourcentage de perturbation et de la taille du paquet

            int nbBitsChanges = (int)((bdata.Length * p) / 100);
            
            // The count is truncated: 100 bytes at 5% gives 5, while 10 bytes gives 0, which is
            // raised to 1.
            if (nbBitsChanges < 1) // Si le nombre de bits est inférieur à 1 donc nul
            {
                nbBitsChanges = 1;  // on le met à 1 (afin d'avoir au moins un bit perturbé)
            }

            // On effectue une projection entre la taille du paquet et le nombre de bits à changer si ceux-ci sont bien répartis.
            int proj = 0;
            float random;
            int pos;
            // This is the even spacing between flips: 100 bytes / 5 flips = 20.
            int projectionIntervalle = bdata.Length / nbBitsChanges;
            // On choisi une position initiale au hasard dans le paquet
            proj = (int)(rand.NextDouble() * (Math.Pow(10, 9))) % bdata.Length;
            for (int i = 0; i < nbBitsChanges; i++)
            {
                // The offset in [-1, 1) is scaled by half the spacing. With 20 it becomes -10 to 9
                // bytes after truncation.
                random = (((float)rand.NextDouble() / 0.5f) - 1);
                random *= projectionIntervalle / 2;
                pos = proj + (int)random;
                // The offset can push the position below zero, so it wraps to the end.
                if (pos < 0)
                {
                    pos += bdata.Length;
                }
                // proj grows on every pass, so later positions wrap to the front.
                if (pos > bdata.Length - 1) // Si la valeur dépasse la taille du paquet on effectue le modulo
                {
                    pos = pos % bdata.Length;
                }

                // On effectue la perturbation

                    bdata[pos] ^= 1;
                    // The base always advances by the full spacing, whatever offset was used.
                    proj += projectionIntervalle;
            }
            return bdata;
        }


        //-----------
        // Decode
        //-----------

        public byte[] Decode(ref byte[] bdata, ref  Hashtable param)
        {
            // Pass-through that returns the same array unchanged.
            return bdata; // Effectue un retour du paquet
        }

        public byte[] Corrige(ref byte[] bdata, ref  Hashtable param)
        {
            return bdata; // Effectue un retour du paquet
        }
    }
}
