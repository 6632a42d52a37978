/*
 * Loads a .NET DLL from disk and finds its types that implement IMenuAddOn, IPanelAddOn or
 * ITraitement, creating a new instance of each matching type on every call. Load must succeed
 * before UnLoad, Code, Decode or Corrige, because those read the assembly that Load stores. The
 * parametre table is passed by reference to panel add-ons when they are installed and to every
 * processing call, so it is state shared across modules and calls. Failures return false and leave
 * a French message that GetErrorMessage returns.
 */
using CommonTypes;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ObraBex
{
    class AssemblyLoader
    {

        /// <summary>
        /// Set only on failure paths and never cleared, so after a later success it still holds the
        /// previous error.
        /// </summary>
        private string errorMessage;
        private MenuStrip menuStrip;
        private Panel panel;
        /// <summary>
        /// Assembly kept from Load; set back to null when it holds no menu or panel add-on.
        /// </summary>
        private Assembly asm;
        /// <summary>
        /// Shared by reference with panel add-ons and each ITraitement call, so a value one module
        /// stores is seen by the modules called after it.
        /// </summary>
        public System.Collections.Hashtable parametre = new System.Collections.Hashtable();

        /// <summary>
        /// Permet à un déleveppeur de charger un assembly extérieur.
        /// </summary>
        /// <param name="menuStrip">Menu compatible pour accueillir l'interface du module.</param>
        public AssemblyLoader(MenuStrip menuStrip, Panel panel)
        {
            this.menuStrip = menuStrip;
            this.panel = panel;
        }

        /// <summary>
        /// Charge la dll en mémoire et instancie les différents objets pour modifier votre menu.
        /// </summary>
        /// <param name="filepath">Chemin relatif de l'assembly</param>
        /// <returns>true si la dll a bien été chargée, false sinon. Utilisez GetErrorMessage pour obtenir
        /// un message d'erreur précis indiquant la raison de votre erreur.</returns>
        public bool Load(String filepath, int top, int left)
        {
            bool result = false;
            if (!File.Exists(filepath))
            {
                errorMessage = "Le fichier n'existe pas.";
                return false;
            }

            try
            {
                // Any exception from LoadFrom, for example on a file that is not a .NET assembly,
                // is reported with the same corrupt-file message.
                asm = Assembly.LoadFrom(filepath);
            }
            catch
            {
                errorMessage = "Le fichier assembly est corrompu. Le fichier doit être une dll .net afin d'être chargé correctement.";
                return false;
            }

            Type[] allTypes = asm.GetTypes();

            for (int j = 0; j < allTypes.Length; j++)
            {
                // The interfaces are matched by name only; a type that implements both is handled
                // twice, as two separate instances.
                Type t = allTypes[j].GetInterface("IMenuAddOn");
                Type t2 = allTypes[j].GetInterface("IPanelAddOn");

                if (t != null)
                {
                    IMenuAddOn module = asm.CreateInstance(allTypes[j].FullName) as IMenuAddOn;
                    module.Install(this.menuStrip);
                    // result turns true when at least one type matches either interface.
                    result = true;

                }

                if (t2 != null)
                {
                    IPanelAddOn module = asm.CreateInstance(allTypes[j].FullName) as IPanelAddOn;
                    module.Install(panel, top, left, ref parametre);
                    result = true;
                }

            } // for

            // With no matching type the assembly reference is dropped, so the other methods cannot
            // use it.
            if (!result)
            {
                errorMessage = "La DLL spécifié ne contient aucun module valide.";
                asm = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Permet de retirer les éléments ajoutés dans l'interface.
        /// </summary>
        /// <returns>Vrai si au moins un module a bien été retiré.</returns>
        public bool UnLoad()
        {
            bool result = false;

            // Fresh instances are created here rather than reusing those from Load, so removal
            // works through the menu and panel passed to UnInstall.
            Type[] allTypes = asm.GetTypes();

            for (int j = 0; j < allTypes.Length; j++)
            {
                Type t = allTypes[j].GetInterface("IMenuAddOn");
                Type t2 = allTypes[j].GetInterface("IPanelAddOn");

                if (t != null)
                {
                    IMenuAddOn module = asm.CreateInstance(allTypes[j].FullName) as IMenuAddOn;
                    module.UnInstall(this.menuStrip);
                    result = true;
                }

                if (t2 != null)
                {
                    IPanelAddOn module = asm.CreateInstance(allTypes[j].FullName) as IPanelAddOn;
                    module.UnInstall(panel);
                    result = true;

                }
            }

            if (!result)
            {
                errorMessage = "L'assemby spécifié ne contient aucun module.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Chains every ITraitement type in GetTypes order: each output becomes the next input, so
        /// with types A then B the result is B.Code(A.Code(message)).
        /// </summary>
        public byte[] Code(byte[] message)
        {
            Type[] allTypes = asm.GetTypes();

            for (int j = 0; j < allTypes.Length; j++)
            {
                Type t = allTypes[j].GetInterface("ITraitement");
                if (t != null)
                {
                    ITraitement module = asm.CreateInstance(allTypes[j].FullName) as ITraitement;
                    message = module.Code(ref message, ref this.parametre);
                }
            }

            return message;
        }

        /// <summary>
        /// Applies the decoders in the same type order as Code, feeding each result into the next.
        /// </summary>
        public byte[] Decode(byte[] message)
        {
            Type[] allTypes = asm.GetTypes();

            for (int j = 0; j < allTypes.Length; j++)
            {
                Type t = allTypes[j].GetInterface("ITraitement");
                if (t != null)
                {
                    ITraitement module = asm.CreateInstance(allTypes[j].FullName) as ITraitement;
                    message = module.Decode(ref message, ref this.parametre);
                }
            }

            return message;
        }

        /// <summary>
        /// Chains Corrige through every ITraitement type in the same way, with each result passed
        /// on as the next data.
        /// </summary>
        public byte[] Corrige(byte[] data)
        {
            Type[] allTypes = asm.GetTypes();

            for (int j = 0; j < allTypes.Length; j++)
            {
                Type t = allTypes[j].GetInterface("ITraitement");
                if (t != null)
                {
                    ITraitement module = asm.CreateInstance(allTypes[j].FullName) as ITraitement;
                    data = module.Corrige(ref data, ref this.parametre);
                }
            }
            return data;
        }

        /// <summary>
        /// Returns null if no failure has happened yet.
        /// </summary>
        public String GetErrorMessage()
        {
            return errorMessage;
        }
    }
}
