/*
 * Print job for one article, with template, copy count, a Design switch, user name and printer.
 */
namespace PrintService
{
    public class PrintArticleRequest
    {
        public string ArticleNo { get; set; }
        public string Template { get; set; }
        public int Copies { get; set; }
        public bool Design { get; set; }
        public string Username { get; set; }
        public string Printer { get; set; }
    }
}
