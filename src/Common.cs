/*
 * Shared constants: a virtual printer name and ShowWindow's restore command.
 */
namespace FilmPrint
{
    public class Common
    {
        public readonly static string VIRTUAL_PRINTER = "virtual printer" ;
        public const int SW_RESTORE = 9;
    }
}
