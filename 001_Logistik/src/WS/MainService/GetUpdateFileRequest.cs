/*
 * Asks for one numbered chunk of a named update file for a named application.
 */
namespace MainService
{
    public class GetUpdateFileRequest
    {
        public string Application { get; set; }
        public string Filename { get; set; }
        public int ChunkNo { get; set; }
    }
}
