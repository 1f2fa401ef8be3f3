/*
 * Describes one update file by its name and description, with its size as a long.
 */
namespace MainService
{
    public class GetUpdateInformationResponseFile
    {
        public string Filename { get; set; }
        public string Description { get; set; }
        public long Size { get; set; }
    }
}
