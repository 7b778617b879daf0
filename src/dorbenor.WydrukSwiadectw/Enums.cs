/*
 * Enumerations with Caption display labels: whether an employment ended by termination or expiry,
 * and which contract period applies.
 */
using Soneta.Types;


namespace dorbenor.WydrukSwiadectw
{
    public enum EnumPrzyczyna
    {
        [Caption("Rozwiązanie")]
        RozwiazaniePrzyczyna,
        [Caption("Wygaśnięcie")]
        Wygasniecie
    };

    public enum EnumRodzaj
    {
	[Caption("Za czas określony")]
	ZaCzasOkreslony,
	[Caption("Za czas nieokreślony")]
	ZanaCzasNieOkreslony,
	[Caption("Cały okres")]
	CalyOkres
    };
}
