/*
 * Saves and loads the program's working state as a sequence of objects written by one
 * BinaryFormatter into one file: the main window parameters first, then the document, and for the
 * TP variants the device parameters third. Each reader must read objects in the same order its
 * writer wrote them, and the file path is kept in m_NomFichier. Reading goes through the nested
 * POTypesDocument binder, which limits which types the stream may build. LitFichier then locks
 * every series. LitFichierTP goes further: it links each saved sensor or sync input to a live
 * device input through a connection dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using Fensanix;
using POParametres;
using POIHMBaseAppareil;
using BraveRen;
using AlvaTec;

namespace Fensanix
{
	/// <summary>
	/// Actions liées à la manipulation d'un fichier .mod, comme l'ouverture ou l'enregistrement
	/// </summary>
	internal class POFichier
	{
		/// <summary>
		/// Holds the path used for every read and write. The constructor rejects only the empty
		/// string.
		/// </summary>
		private String m_NomFichier = "";
		/// <summary>
		/// Replaced on every read. EnregistreFichier throws if it is still null.
		/// </summary>
		private PODocument m_Document;
		private POFenetrePrincipaleParametres m_FenetreParametres;
		/// <summary>
		/// Only LitFichierTP and EnregistreFichierTP use it, as the third object in the file.
		/// </summary>
		private POAppareilParametres m_AppareilParametres;
	
		// public accessors
		public String NomFichier
		{
			get
			{
				return m_NomFichier;
			}
			set
			{
				m_NomFichier = value;
			}
		}

		public PODocument Document
		{
			get
			{
				return m_Document;
			}
			set
			{
				m_Document = value;
			}
		}
		public POFenetrePrincipaleParametres FenetreParametres
		{
			get
			{
				return m_FenetreParametres;
			}
			set
			{
				m_FenetreParametres = value;
			}
		}
		public POAppareilParametres AppareilParametres
		{
			get
			{
				return m_AppareilParametres;
			}
			set
			{
				m_AppareilParametres = value;
			}
		}

		#region Constructeurs

		/// <param name="_nomFichier">Nom du fichier sur le disque</param>
		public POFichier(String _nomFichier)
		{
			if (_nomFichier == "")
			{
				throw new ArgumentException();
			}
			m_NomFichier = _nomFichier;
		}

		#endregion

		// méthodes -----------------------------------------

		/// <summary>
		/// Lecture du fichier m_NomFichier
		/// </summary>
		/// <returns>true si le fichier a été lu correctement, false si le fichier n'existe pas on 
		/// s'il y a une erreur pendant la lecture</returns>
        public virtual bool LitFichier()
        {
            IFormatter formatter = new BinaryFormatter();
            FileStream fichierEntree = null;

            try
            {
                // A missing file makes FileMode.Open throw. The catch below turns that into a
                // warning box and a false result.
                fichierEntree = new FileStream(m_NomFichier, FileMode.Open);
                // The binder is set before the first Deserialize, so every type named in the
                // stream is checked.
                formatter.Binder = new POTypesDocument();

                // A read that fails on the first object leaves this new empty document in place,
                // while m_FenetreParametres keeps its old value.
                m_Document = new PODocument();

                // Window parameters come first and the document second, the order
                // EnregistreFichier writes them. Swapped objects make the cast throw
                // InvalidCastException, which ends in the catch.
                m_FenetreParametres = (POFenetrePrincipaleParametres)formatter.Deserialize(fichierEntree);

                m_Document = (PODocument)formatter.Deserialize(fichierEntree);

                // The document takes the path it was actually read from, not any name stored
                // inside it.
                m_Document.NomFichier = m_NomFichier;
                fichierEntree.Close();
            }
            catch (Exception e)
            {
				// On failure the stream may still be open, or may never have been created, hence
				// the null test.
				if (fichierEntree != null)
					fichierEntree.Close();
                MessageBox.Show("Problème lors de la lecture du fichier", "Ouvrir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine(e.StackTrace);
                return false;
            }

            // Locking happens only after a successful read. Every loaded series starts with
            // Verrouillee set to true.
            for (int i = 0; i < m_Document.Series.Count; i++)
            {
                m_Document.Series[i].Verrouillee = true;
            }
            return true;
        }

		/// <summary>
		/// Enregistrement du document courant
		/// </summary>
		/// <returns>true si on a réussi l'enregistrement, false sinon</returns>
		public virtual bool EnregistreFichier()
		{
			IFormatter formatter = new BinaryFormatter();
			// A missing document or window parameters throws instead of returning false, so
			// callers must have both set before saving.
			if ((m_Document == null) || (m_FenetreParametres == null))
			{
				throw new InvalidOperationException();
			}
			
			// FileMode.Create starts the file from empty. The two objects are written in the order
			// LitFichier reads them.
			try
			{
				// on ouvre le fichier 
                FileStream fichierSortie = new FileStream(m_NomFichier, FileMode.Create);

				// on enregistre la fenêtre principale
				formatter.Serialize(fichierSortie, m_FenetreParametres);

				// on enregistre le document
				formatter.Serialize(fichierSortie, m_Document);

				// on ferme le fichier
				fichierSortie.Close();
			}
			catch (Exception e)
			{
				MessageBox.Show("Problème lors de l'écriture du fichier", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				Console.WriteLine(e.StackTrace);
				return false;
			}
			return true;
		}

        /// <summary>
        /// Reads three objects, then links saved inputs to the live device's inputs. Returns false
        /// if the read fails, the dialog is not accepted, or the configuration is not OK, and true
        /// if the device name is empty and no linking happens.
        /// </summary>
        public bool LitFichierTP()
        {
            IFormatter formatter = new BinaryFormatter();
            FileStream fichierEntree = null;

            try
            {
                fichierEntree = new FileStream(m_NomFichier, FileMode.Open);
                formatter.Binder = new POTypesDocument();

                m_Document = new PODocument();

                m_FenetreParametres = (POFenetrePrincipaleParametres)formatter.Deserialize(fichierEntree);

                m_Document = (PODocument)formatter.Deserialize(fichierEntree);

                m_Document.NomFichier = m_NomFichier;

                // A file written by EnregistreFichier holds only two objects, so this third
                // Deserialize fails and the method returns false.
                m_AppareilParametres = (POAppareilParametres)formatter.Deserialize(fichierEntree);

                fichierEntree.Close();
            }
            catch (Exception e)
            {
                if(fichierEntree != null)
                    fichierEntree.Close();
                MessageBox.Show("Problème lors de la lecture du fichier", "Ouvrir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine(e.StackTrace);
                return false;
            }

            //**************************************************************
            //*     On fait la connexion avec les entrees disponibles      *
            //**************************************************************
            Dictionary<POEntreeParametres, PODonnees.POSerieEntreeCapteur> conversion = new Dictionary<POEntreeParametres,
                PODonnees.POSerieEntreeCapteur>();
            // Collects, in series order, the parameters of every sensor series and every Front or
            // Seuil time series. This is the list handed to the connection dialog.
            List<POEntreeParametres> entreesSouhaitees = new List<POEntreeParametres>();
            Dictionary<POEntreeParametres, PODonnees.POSerieTemps> convSynchro = new Dictionary<POEntreeParametres, PODonnees.POSerieTemps>();
            PODonnees.POSerieTemps temp;
            for (int i = 0; i < m_Document.Series.Count; i++)
            {
                // Sensor series are keyed by their ParametresEntree object. Two series sharing one
                // parameters object make Add throw ArgumentException, which no catch here handles.
                if (m_Document.Series[i] is PODonnees.POSerieEntreeCapteur)
                {
                    conversion.Add(((PODonnees.POSerieEntreeCapteur)m_Document.Series[i]).ParametresEntree, (PODonnees.POSerieEntreeCapteur)m_Document.Series[i]);
                    entreesSouhaitees.Add(((PODonnees.POSerieEntreeCapteur)m_Document.Series[i]).ParametresEntree);
                }
                else if (m_Document.Series[i] is PODonnees.POSerieTemps)
                {
                    temp = m_Document.Series[i] as PODonnees.POSerieTemps;
                    // Only time series synchronised on an edge or a threshold need a physical
                    // input. Other time series are left out.
                    if (temp.TypeSynchro == E_TypeSynchro.Front || temp.TypeSynchro == E_TypeSynchro.Seuil)
                    {
                        convSynchro.Add(temp.ParametresEntree, temp);
                        entreesSouhaitees.Add(temp.ParametresEntree);
                    }
                }
            }
            //**************************************************************
            //*         On fait la connexion avec le dialogue              *
            //**************************************************************
            Dialogues.PODlgConnexionTP dlgConnexion;
            List<BraveRen.WOEntreeCapteur> entreesDisponibles;
            // An empty device name skips the whole linking step, and the loaded series keep
            // whatever inputs they had.
            if (m_AppareilParametres.NomAppareil != "")
            {
                dlgConnexion = new Dialogues.PODlgConnexionTP(m_AppareilParametres, entreesSouhaitees.ToArray());
                // Cancelling the dialog and an unconfirmed configuration both stop the load with
                // false, after the document is already in memory.
                if (dlgConnexion.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                if (!dlgConnexion.ConfigurationOK)
                    return false;
                // Every input the device control exposes is registered by name with WOLexemes
                // before any series is linked.
                entreesDisponibles = POFabricationAppareilControl.Entrees;
                for (int i = 0; i < entreesDisponibles.Count; i++)
                {
                    WOLexemes.AjouteEntree(entreesDisponibles[i].NomEntree);
                }
                // For each wanted parameter, the Entree it holds after the dialog is copied to the
                // matching sensor series or, for sync time series, to EntreeSynchro.
                for (int i = 0; i < entreesSouhaitees.Count; i++)
                {
                    if (conversion.ContainsKey(entreesSouhaitees[i]))
                        conversion[entreesSouhaitees[i]].Entree = entreesSouhaitees[i].Entree;
                    // A saved quantity and range are applied only when the live input is
                    // modifiable and the saved parameters are flagged EntreeModifiee. Those
                    // parameters must be POBoutonParametres, or the cast throws
                    // InvalidCastException.
                    if (conversion.ContainsKey(entreesSouhaitees[i]) &&
                        (entreesSouhaitees[i].Entree is WOEntreeCapteurModifiable) &&
                        conversion[entreesSouhaitees[i]].ParametresEntree.EntreeModifiee)
                    {
                        WOEntreeCapteurModifiable entreeCapteur = entreesSouhaitees[i].Entree as WOEntreeCapteurModifiable;
                        entreeCapteur.ChangeGrandeur(((POBoutonParametres)conversion[entreesSouhaitees[i]].ParametresEntree).Grandeur,
                            ((POBoutonParametres)conversion[entreesSouhaitees[i]].ParametresEntree).ValeurBasse,
                            ((POBoutonParametres)conversion[entreesSouhaitees[i]].ParametresEntree).ValeurHaute,
                            conversion[entreesSouhaitees[i]].ParametresEntree.ValeurBasseTension,
                            conversion[entreesSouhaitees[i]].ParametresEntree.ValeurHauteTension);
                    }
                    if (convSynchro.ContainsKey(entreesSouhaitees[i]))
                    {
                        convSynchro[entreesSouhaitees[i]].EntreeSynchro = entreesSouhaitees[i].Entree;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same as EnregistreFichier, with the device parameters written third, in the order
        /// LitFichierTP reads them.
        /// </summary>
        public bool EnregistreFichierTP()
        {
            IFormatter formatter = new BinaryFormatter();
            // All three objects are required. Any null throws before the file is touched.
            if ((m_Document == null) || (m_FenetreParametres == null) || (m_AppareilParametres == null))
            {
                throw new InvalidOperationException();
            }

            try
            {
                // on ouvre le fichier 
                FileStream fichierSortie = new FileStream(m_NomFichier, FileMode.Create);

                // on enregistre la fenêtre principale
                formatter.Serialize(fichierSortie, m_FenetreParametres);

                // on enregistre le document
                formatter.Serialize(fichierSortie, m_Document);

                //on enregistre les paramètres de l'appareil
                formatter.Serialize(fichierSortie, m_AppareilParametres);

                // on ferme le fichier
                fichierSortie.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Problème lors de l'écriture du fichier", "Enregistrement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Console.WriteLine(e.StackTrace);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reading a file builds only the types that a document holds: those of the program's
        /// own assemblies (the framework's are in the global assembly cache), enumerations, and
        /// the drawing types that the parameters save. Any other type named in the file stops the
        /// reading, so that a file cannot have the formatter build objects of its choosing.
        /// </summary>
        private class POTypesDocument : SerializationBinder
        {
            private static readonly Type[] s_TypesDessin = { typeof(System.Drawing.Bitmap), typeof(System.Drawing.Image),
                typeof(System.Drawing.Color), typeof(System.Drawing.Font), typeof(System.Drawing.Point), typeof(System.Drawing.Size),
                typeof(System.Drawing.Rectangle), typeof(System.Drawing.RectangleF), typeof(System.Drawing.Printing.PaperSize) };

            public override Type BindToType(string _assembly, string _type)
            {
                // Passing true to GetType makes an unknown type name throw, as does an assembly
                // that cannot be loaded. Either way the read's catch returns false.
                Type type = System.Reflection.Assembly.Load(_assembly).GetType(_type, true);
                Type element = type;
                // Arrays are checked by their innermost element type. For example, Color[][]
                // unwraps to Color and is accepted through the drawing list.
                while (element.IsArray)
                    element = element.GetElementType();
                // For example, System.Drawing.Point comes from a global assembly cache assembly
                // but is in the list, so it passes. System.IO.FileInfo is neither listed, enum,
                // primitive nor string, and its assembly is in the cache, so it is refused.
                if (element.IsEnum || element.IsPrimitive || element == typeof(string) || Array.IndexOf(s_TypesDessin, element) >= 0
                    || !element.Assembly.GlobalAssemblyCache)
                    return type;
                // The message names the refused type. The exception ends the read through the
                // caller's catch.
                throw new SerializationException("Type non autorisé dans un document : " + _type);
            }
        }
	}
}
