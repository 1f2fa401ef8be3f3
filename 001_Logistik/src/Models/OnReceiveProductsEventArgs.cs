using System;

namespace Logistik.Models
{
    /// <summary>
    /// Progress report of the offline article download: how many articles the last batch held.
    /// </summary>
    public class OnReceiveProductsEventArgs : EventArgs
    {
        public int NrOfarticles { get; set; }
    }
}
