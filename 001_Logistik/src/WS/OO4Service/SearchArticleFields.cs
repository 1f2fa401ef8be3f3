using System;

namespace OO4Service
{
    /// <summary>
    /// Fields an article search matches; several may be combined. Callers use several spellings.
    /// </summary>
    [Flags]
    public enum SearchArticleFields
    {
        NAME = 1,
        NUMBER = 2,
        NUMBER_STARTSWITH = 4,
        BARCODE = 8,
        Description = NAME,
        byName = NAME,
        ArticleNr = NUMBER,
        ARTNR = NUMBER,
        byIdent = NUMBER,
        Barcode = BARCODE,
        BarCode = BARCODE,
        bybarcode = BARCODE,
    }
}
