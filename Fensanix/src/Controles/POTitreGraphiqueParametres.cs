/*
 * Holds the display settings of a chart title: visibility, background and text colors, font, text
 * and border. These settings are saved and restored through custom serialization. The
 * deserializing constructor and GetObjectData must use the same six key names. Both pass through
 * the base class first, so its own data travels with these values. The field defaults apply only
 * to objects built with the parameterless constructor.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DaltaTec;

namespace Fensanix.Controles
{
  /// <summary>
  /// Description résumée de POTitreGraphiqueParametres.
  /// </summary>
  [Serializable()]
  public class POTitreGraphiqueParametres : POVersionClasse
  {
    private bool  m_Affiche        = true;
    private Color m_CouleurFond    = Color.Bisque;
    private Color m_CouleurTexte   = Color.Black;
    private Font  m_Police         = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Regular);
    private string  m_Texte          = "Graphique";
    private bool  m_Bordure        = true;

    public bool Affiche
    {
      get
      {
        return m_Affiche ;
      }
      set
      {
        m_Affiche = value;
      }
    }

    public Color CouleurFond
    {
      get
      {
        return m_CouleurFond ;
      }
      set
      {
        m_CouleurFond = value;
      }
    }

    public Color CouleurTexte
    {
      get
      {
        return m_CouleurTexte ;
      }
      set
      {
        m_CouleurTexte = value;
      }
    }

    public Font Police
    {
      get
      {
        return m_Police ;
      }
      set
      {
        // The given Font reference is stored as is, so the caller and these settings share the
        // same Font object.
        m_Police = value;
      }
    }

    public string Texte
    {
      get
      {
        return m_Texte ;
      }
      set
      {
        m_Texte = value;
      }
    }

    public bool Bordure
    {
      get
      {
        return m_Bordure ;
      }
      set
      {
        m_Bordure = value;
      }
    }

    //-------
    // Constructeurs
    //-------
    public POTitreGraphiqueParametres() : base()
    {
    }

    /// <summary>
    /// Constructeur standard de la classe POTitreGraphiqueParametres.
    /// Permet la déserialisation des paramètres.
    /// </summary>
    /// <param name="_info">Zone de serialisation</param>
    /// <param name="_context">Context de serialisation</param>
    public POTitreGraphiqueParametres(SerializationInfo _info, StreamingContext _context)
      : base(_info, _context)
    {
      // Every field is overwritten from named entries, so the defaults are replaced. Because
      // entries are read by name, their order does not matter. A name missing from the stream
      // makes GetValue throw a SerializationException.
      m_CouleurFond  = (Color)_info.GetValue("CouleurFond", typeof(Color));
      m_CouleurTexte = (Color)_info.GetValue("CouleurTexte", typeof(Color));
      m_Police       = (Font)_info.GetValue("Police", typeof(Font));
      m_Texte        = _info.GetString("Texte");
      m_Bordure      = _info.GetBoolean("Bordure");
      m_Affiche      = _info.GetBoolean("Affiche");
    }

    /// <summary>
    /// Méthode de sérialisation des paramètres.
    /// </summary>
    /// <param name="_info">Zone de serialisation</param>
    /// <param name="_context">Context de serialisation</param>
    public override void GetObjectData(SerializationInfo _info, StreamingContext _context)
    {
      // The base data is added first so that POVersionClasse's entries sit beside these. Any key
      // added here must also be read back in the deserializing constructor, or its value is lost
      // on reload.
      base.GetObjectData(_info, _context);

      _info.AddValue("CouleurFond",  m_CouleurFond,  typeof(Color));
      _info.AddValue("CouleurTexte", m_CouleurTexte, typeof(Color));
      _info.AddValue("Police",       m_Police,       typeof(Font));
      _info.AddValue("Texte",        m_Texte);
      _info.AddValue("Bordure",      m_Bordure);
      _info.AddValue("Affiche",      m_Affiche);
    }
  }
}
