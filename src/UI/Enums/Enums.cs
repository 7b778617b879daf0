/*
 * Enumerations whose Caption attributes supply display texts: the kind of a trait, a yes/no
 * choice, and the declaration type to delete.
 */
using Soneta.Types;


namespace dorbenor.tools.UI.Enums
{
    public enum TypCechy
    {
        [Caption("Cecha referencyjna historyczna struktury")]
        RefHistStru,
        [Caption("Cecha referencyjna historyczna pracownika")]
        RefHistPrac,
        [Caption("Cecha historyczna pracownika")]
        HistPrac
    }

    public enum Enumy
    {
        [Caption("Tak")]
        Tak,
        [Caption("Nie")]
        Nie
    }

    /// <summary>
    /// Values start at 1, so a default-initialised variable of this type (0) matches no member.
    /// </summary>
    public enum TypDeklaracjiDoUsuniecia
    {
        [Caption("PIT")]
        PIT = 1,
        [Caption("IMIR")]
        IMIR = 2
    }

}
