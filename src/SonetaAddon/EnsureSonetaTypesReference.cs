/*
 * A static field typed Soneta.Types.FromTo ties this assembly to the Soneta.Types library.
 */
namespace SonetaAddon
{
    public static class EnsureSonetaTypesReferenceClass
    {
        private static readonly Soneta.Types.FromTo EnsureSonetaTypesReferenceVariable;
    }
}
