namespace POParametres
{
    using System;

    /// <summary>
    /// Les différent types d'affectation des consignes
    /// </summary>
    public enum E_TypeAffectation
    {
        /// <summary>
        /// Affectation d'après une autre entrée de données
        /// </summary>
        Entree,
        /// <summary>
        /// Affectation d'après une sortie de calcul
        /// </summary>
        Calcule,
        /// <summary>
        /// Affectation à la une valeur fixée par l'utilisateur
        /// </summary>
        Clavier,
        /// <summary>
        /// Affectation au temps en cours d'intégration
        /// </summary>
        Temps,
        /// <summary>
        /// Affectation à une donnée de simulation
        /// </summary>
        Simulation
    }

    /// <summary>
    /// Type de synchronisation pour un capteur
    /// </summary>
    public enum E_TypeSynchro
    {
        /// <summary>
        /// Synchronisation manuelle, soit par un bouton, ou bien par une fonction de passage de seuil
        /// </summary>
        Manuelle,
        /// <summary>
        /// Synchronisation lors d'un passage de seuil réglable
        /// </summary>
        Seuil,
        /// <summary>
        /// Synchronisation sur un front
        /// </summary>
        Front,
        /// <summary>
        /// Pas de synchonisation matérielle
        /// </summary>
        Aucune
    }

    /// <summary>
    /// Les différents types de points d'une courbe
    /// </summary>
    public enum E_TypePointCourbe
    {
        /// <summary>
        /// Pas de point
        /// </summary>
        Aucun,
        /// <summary>
        /// Un signe + pour chaque point
        /// </summary>
        CroixDroite,
        /// <summary>
        /// Un signe x pour chaque point
        /// </summary>
        CroixOblique,
        /// <summary>
        /// Un cercle vide pour chaque point
        /// </summary>
        Cercle,
        /// <summary>
        /// Un cercle plein
        /// </summary>
        Disque,
        /// <summary>
        /// Un carré vide
        /// </summary>
        Carre,
        /// <summary>
        /// Un carré plein
        /// </summary>
        CarrePlein
    }
    /// <summary>
    /// Les différents types de liaison entre les points d'une courbe
    /// </summary>

    public enum E_TypeLiaisonCourbe
    {
        /// <summary>
        /// Aucun type de liaison
        /// </summary>
        Aucun,
        /// <summary>
        /// Liaison solide
        /// </summary>
        Solide,
        /// <summary>
        /// Ligne pointillée
        /// </summary>
        Points,
        /// <summary>
        /// Ligne en traits
        /// </summary>
        Traits,
        /// <summary>
        /// Ligne en pointillés + trait
        /// </summary>
        TraitPoint,
        /// <summary>
        /// Ligne en pointillés + 2x(trait)
        /// </summary>
        TraitPointPoint,
    }


    /// <summary>
    ///Les différents types de mode automatique 
    /// </summary>
    public enum E_ModeAutomatique
    {
        /// <summary>
        /// Pour les consignes absolues , décroissance
        /// </summary>
        AbsoluMoins,
        /// <summary>
        /// Pour les consignes absolues, croissance
        /// </summary>
        AbsoluPlus,
        /// <summary>
        /// Pour les consignes absolues, 'zigzague'
        /// </summary>
        AbsoluVariation,
        /// <summary>
        /// Pour les consignes en pourcentage, décroissance
        /// </summary>
        PourcentMoins,
        /// <summary>
        /// Pour les consingnes en pourcentages, croissance
        /// </summary>
        PourcentPlus
    }

    /// <summary>
    /// Les dix dispositions des vues d'un onglet, dans l'ordre des boutons de PODlgAjouteVueDansOnglet
    /// (images Dispo_Vues_0..9) ; POOngletParametres.DispositionVuesOnglet en garde le numéro
    /// </summary>
    public enum POEnumDispositionGraphes
    {
        E_Simple = 0,
        E_2VDroite,
        E_2HBas,
        E_3VDroite,
        E_3HBas,
        E_4_2V2H,
        E_4_2V1HGauche,
        E_4_2V1HDroite,
        E_5_4H1V,
        E_5_4V1HBas
    }

    /// <summary>
    /// Les différents types de lissage des courbes
    /// </summary>
    public enum E_TypeLissageCourbe
    {
        /// <summary>
        /// Pas de lissage 
        /// </summary>
        Defaut,

        /// <summary>
        /// Courbe passant par tout les points définis
        /// </summary>
        PasseParPoints
    }
}
