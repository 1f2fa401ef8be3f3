/*
 * Returns ten integer properties, one for each named licensed feature. They are plain ints rather
 * than bools, so whatever flag or level a value stands for is settled by the code that reads it.
 */
namespace LogistikService
{
    public class GetLicenseFeaturesResponse
    {
        public int Inleverans { get; set; }
        public int OrderLeverans { get; set; }
        public int InleveransMixad { get; set; }
        public int Bestallning { get; set; }
        public int PlaceraArtikel { get; set; }
        public int OrderOnline { get; set; }
        public int OrderPlock { get; set; }
        public int Inventering { get; set; }
        public int ManuellInleverans { get; set; }
        public int ManuellUtleverans { get; set; }
    }
}
