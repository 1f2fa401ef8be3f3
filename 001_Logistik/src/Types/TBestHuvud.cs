/*
 * Head of a TBest: identifiers and references as strings, and bestdatum and levdatum as DateTime
 * values that are DateTime.MinValue if never set. It also holds two TLogAdress objects,
 * leveransadress and fakturaadress, with a separate levadress_andrad flag.
 */
using System;

namespace Logistik
{
    public class TBestHuvud
    {
        public string bestnr { get; set; }
        public DateTime bestdatum { get; set; }
        public string levnr { get; set; }
        public string levnamn { get; set; }
        public string levorder { get; set; }
        public string kontraktsnr { get; set; }
        public string erref { get; set; }
        public string varref { get; set; }
        public DateTime levdatum { get; set; }
        public bool levadress_andrad { get; set; }
        public TLogAdress leveransadress { get; set; }
        public TLogAdress fakturaadress { get; set; }
    }
}
