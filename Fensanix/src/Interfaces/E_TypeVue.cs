/*
 * Lists the five view types. Their values count up from zero in the order they are declared.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using PODonnees;
using DaltaTec;
using POParametres;
using POIHMBaseAppareil;

namespace Fensanix.Interfaces
{
    /// <summary>
    /// Type de vue
    /// </summary>
    public enum E_TypeVue
    {
        Tableau,
        Acquisition,
        Video,
        Affichage,
        Vecteur
    }
}
