using WebSocketSharp;

namespace WebSocketSharp
{
    /// <summary>
    /// Represents the event data for the <see cref="WebSocket.OnClose"/> event.
    /// </summary>
    public class CloseEventArgs : System.EventArgs
    {
        #region Private Fields

        private bool _clean;
        private ushort _code;
        private string _reason;

        #endregion

        #region Internal Constructors

        internal CloseEventArgs(PayloadData payload)
        {
            // Close payload layout: the first two bytes are the status code in big-endian order,
            // and any remaining bytes are a UTF-8 reason.
            var data = payload.ApplicationData;
            var dataLen = data.Length;
            // Payloads shorter than two bytes get 1005, which means no status. For example the
            // bytes 0x03 0xE8 give 1000 with an empty reason.
            _code = dataLen > 1
                    ? data.SubArray(0, 2).ToUInt16(ByteOrder.Big) : (ushort)1005;

            // A reason is read only when more than the two code bytes are present. Otherwise it is
            // an empty string, never null.
            _reason = dataLen > 2
                      ? System.Text.Encoding.UTF8.GetString(data.SubArray(2, dataLen - 2)) : string.Empty;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the status code for the WebSocket connection close.
        /// </summary>
        /// <value>
        /// <para>
        /// A <see cref="ushort"/> that represents the status code for
        /// the close.
        /// </para>
        /// <para>
        /// 1005 (no status) if not specified.
        /// </para>
        /// </value>
        public ushort Code
        {
            get
            {
                return _code;
            }
        }

        /// <summary>
        /// Gets the reason for the WebSocket connection close.
        /// </summary>
        /// <value>
        /// <para>
        /// A <see cref="string"/> that represents the reason for the
        /// close.
        /// </para>
        /// <para>
        /// An empty string if not specified.
        /// </para>
        /// </value>
        public string Reason
        {
            get
            {
                return _reason;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the WebSocket connection has been clean closed.
        /// </summary>
        /// <value>
        /// <para>
        /// <c>true</c> if the connection has been clean closed; otherwise, <c>false</c>.
        /// </para>
        /// <para>
        /// <see langword="false"/> if not specified.
        /// </para>
        /// </value>
        public bool WasClean
        {
            get
            {
                return _clean;
            }

            // Only settable inside the library; the constructor leaves it false.
            internal set
            {
                _clean = value;
            }
        }

        #endregion
    }
}
