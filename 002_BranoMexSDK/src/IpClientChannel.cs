/*
 * Relays a Connection's byte-count events to the channel's transfer-progress notification for
 * subclasses that manage their own connections. A subclass hooks a connection before using it and
 * unhooks it afterwards, and both steps reset the connection's statistics so the reported counts
 * start from zero.
 */
using System;
using BranoMex.InternetPack;

namespace BranoMex.SDK
{
    public abstract class IpClientChannel : ClientChannel
    {
        protected IpClientChannel()
        {
        }
        #region Implementation
        protected void HookUpConnectionEvents(Connection connection)
        {
            // When HasOnTransferProgress is false, no handlers are attached and the statistics are
            // left as they are.
            if (!HasOnTransferProgress)
            {
                return;
            }
            connection.OnBytesSent += OnBytesSent;
            connection.OnBytesReceived += OnBytesReceived;
            connection.ResetStatistics();
        }

        protected void UnhookConnectionEvents(Connection connection)
        {
            connection.OnBytesSent -= OnBytesSent;
            connection.OnBytesReceived -= OnBytesReceived;
            connection.ResetStatistics();
        }

        protected void OnBytesSent(object Sender, EventArgs e)
        {
            TriggerOnTransferProgress(TransferDirection.Send, ((Connection)Sender).BytesSent);
        }

        protected void OnBytesReceived(object Sender, EventArgs e)
        {
            TriggerOnTransferProgress(TransferDirection.Receive, ((Connection)Sender).BytesReceived);
        }
        #endregion
    }
}
